/*
 * Replaces each decimal value with its deviation from its group's mean, in two passes. The first
 * pass sums the values and counts the samples. The second subtracts the mean, and also divides by
 * it when the percentage flag is on. The Abs and Rel subclasses fix that flag to false and true.
 */
using VReport.Configuration;
using System.Data;

namespace VReport.ReportDatas
{
    public abstract class DataSetCalculEcartMoyenne : DataSetCalcul<DataSetCalculEcartMoyenne.CalculsMoyenneArgs>
    {
        bool _Perc;
        public DataSetCalculEcartMoyenne(DataSet set, ColumnParameter column, bool percentage) : base(set, column) { _Perc = percentage; }
        protected override int OnDataSetCalculInit(out CalculsMoyenneArgs contextData)
        {
            contextData = new CalculsMoyenneArgs();
            return 2;
        }
        protected override void OnDataSetCalculPass(DataSetLine dataLine, int dataStockIndex, CalculsMoyenneArgs contextData, int noPass)
        {
            object val = dataLine.ColumnsDatas[dataStockIndex];
            // Null and non-decimal values are neither counted nor changed.
            if (val == null || !(val is decimal))
                return;
            if (noPass == 1)
            {
                contextData.Cumul += (decimal)val;
                contextData.NbEchantillon++;
            }
            else
            {
                // Example: values 10, 20 and 30 give a mean of 20, so the absolute results are
                // -10, 0 and 10 and the relative results are -0.5, 0 and 0.5. A zero mean turns
                // every relative result into 0 instead of dividing by zero.
                if (_Perc)
                {
                    decimal mean = contextData.GetAverage();
                    if (mean == (decimal)0)
                    {
                        dataLine.ColumnsDatas[dataStockIndex] = (decimal)0;
                        return;
                    }
                    else
                    {
                        dataLine.ColumnsDatas[dataStockIndex] = ((decimal)dataLine.ColumnsDatas[dataStockIndex] - mean) / mean;
                    }
                }
                else
                {
                    dataLine.ColumnsDatas[dataStockIndex] = (decimal)dataLine.ColumnsDatas[dataStockIndex] - contextData.GetAverage();
                }
            }
        }

        public class CalculsMoyenneArgs
        {
            public decimal Cumul;
            public int NbEchantillon;
            public decimal GetAverage()
            {
                // An empty group averages to 0 rather than dividing by zero.
                if (NbEchantillon == 0) return (decimal)0;
                return this.Cumul / NbEchantillon;
            }
        }

    }




    public class DataSetCalculEcartMoyenneAbs : DataSetCalculEcartMoyenne
    {
        public DataSetCalculEcartMoyenneAbs(DataSet set, ColumnParameter column) : base(set, column, false) { }
    }




    public class DataSetCalculEcartMoyenneRel : DataSetCalculEcartMoyenne
    {
        public DataSetCalculEcartMoyenneRel(DataSet set, ColumnParameter column) : base(set, column, true) { }
    }
}
