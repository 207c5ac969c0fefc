/*
 * Plain record of public fields whose text members default to empty strings, so unset values are
 * never null; it has no behavior of its own.
 */
namespace TelleLio.Gencod
{
    public class TypeGencod
    {
        public int Ordre;
        public string RefGencod = "";
        public string Gencod = "";
        public string LibTaille = "";
        public string No_LibTaille = "";
        public string No_Code = "";

        public TypeGencod() { }
    }
}
