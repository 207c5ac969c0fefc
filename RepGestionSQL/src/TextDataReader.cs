using System;
using System.Data;
using System.Globalization;

namespace RepGestionSQL
{
  /// <summary>
  /// The reader that the queries' handlers (SQLReaderResult.DataReader) are written for: as older
  /// Npgsql gave it, GetString reads any column as text (numbers invariant, dates and times in the
  /// ISO form PostgreSQL prints) and null for NULL; the other typed reads convert the value to the
  /// asked type, NULL (a LEFT JOIN column) giving 0, false or DateTime.MinValue. Npgsql 4 refuses
  /// all of these (bigint keys read as strings, "== null" tests, sums of LEFT JOIN columns).
  /// Everything else goes to the provider's reader.
  /// </summary>
  public class TextDataReader : IDataReader
  {
    private readonly IDataReader _Reader;

    public TextDataReader(IDataReader Reader)
    { _Reader = Reader; }

    public string GetString(int i)
    {
      object Value = _Reader.GetValue(i);
      if (Value is DBNull) return null;
      if (Value is DateTime) return ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFF", CultureInfo.InvariantCulture).TrimEnd('.');
      return Convert.ToString(Value, CultureInfo.InvariantCulture);
    }
    private object _Valeur(int i)
    {
      object Value = _Reader.GetValue(i);
      return Value is DBNull ? null : Value;
    }
    public bool GetBoolean(int i) { return Convert.ToBoolean(_Valeur(i), CultureInfo.InvariantCulture); }
    public short GetInt16(int i) { return Convert.ToInt16(_Valeur(i), CultureInfo.InvariantCulture); }
    public int GetInt32(int i) { return Convert.ToInt32(_Valeur(i), CultureInfo.InvariantCulture); }
    public long GetInt64(int i) { return Convert.ToInt64(_Valeur(i), CultureInfo.InvariantCulture); }
    public decimal GetDecimal(int i) { return Convert.ToDecimal(_Valeur(i), CultureInfo.InvariantCulture); }
    public double GetDouble(int i) { return Convert.ToDouble(_Valeur(i), CultureInfo.InvariantCulture); }
    public float GetFloat(int i) { return Convert.ToSingle(_Valeur(i), CultureInfo.InvariantCulture); }
    public DateTime GetDateTime(int i) { return Convert.ToDateTime(_Valeur(i), CultureInfo.InvariantCulture); }

    public object this[int i] { get { return _Reader[i]; } }
    public object this[string name] { get { return _Reader[name]; } }
    public int Depth { get { return _Reader.Depth; } }
    public bool IsClosed { get { return _Reader.IsClosed; } }
    public int RecordsAffected { get { return _Reader.RecordsAffected; } }
    public int FieldCount { get { return _Reader.FieldCount; } }
    public void Close() { _Reader.Close(); }
    public void Dispose() { _Reader.Dispose(); }
    public DataTable GetSchemaTable() { return _Reader.GetSchemaTable(); }
    public bool NextResult() { return _Reader.NextResult(); }
    public bool Read() { return _Reader.Read(); }
    public byte GetByte(int i) { return _Reader.GetByte(i); }
    public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return _Reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
    public char GetChar(int i) { return _Reader.GetChar(i); }
    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return _Reader.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
    public IDataReader GetData(int i) { return _Reader.GetData(i); }
    public string GetDataTypeName(int i) { return _Reader.GetDataTypeName(i); }
    public Type GetFieldType(int i) { return _Reader.GetFieldType(i); }
    public Guid GetGuid(int i) { return _Reader.GetGuid(i); }
    public string GetName(int i) { return _Reader.GetName(i); }
    public int GetOrdinal(string name) { return _Reader.GetOrdinal(name); }
    public object GetValue(int i) { return _Reader.GetValue(i); }
    public int GetValues(object[] values) { return _Reader.GetValues(values); }
    public bool IsDBNull(int i) { return _Reader.IsDBNull(i); }
  }
}
