using System;
using System.IO;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Fenêtre en lecture sur un flux : ne laisse lire que Limit octets à partir de la position
	/// courante du flux source. Position et Seek sont relatifs au début de la fenêtre (le flux
	/// source doit alors supporter Seek).
	/// </summary>
	public class ReadLimitStream : Stream
	{
		private readonly Stream _InputStream;
		private readonly long _Start;
		private readonly long _Limit;
		private long _Position;

		public ReadLimitStream(Stream InputStream, long Limit)
		{
			_InputStream = InputStream;
			_Limit = Limit;
			_Start = InputStream.CanSeek ? InputStream.Position : 0;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return _InputStream.CanSeek; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { return _Limit; } }

		public override long Position
		{
			get { return _Position; }
			set { Seek(value, SeekOrigin.Begin); }
		}

		public override void Flush()
		{
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			long Remaining = _Limit - _Position;
			if (Remaining <= 0)
				return 0;
			if (count > Remaining)
				count = (int)Remaining;
			int red = _InputStream.Read(buffer, offset, count);
			_Position += red;
			return red;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			long NewPosition;
			switch (origin)
			{
				case SeekOrigin.Current:
					NewPosition = _Position + offset;
					break;
				case SeekOrigin.End:
					NewPosition = _Limit + offset;
					break;
				default:
					NewPosition = offset;
					break;
			}
			if (NewPosition < 0 || NewPosition > _Limit)
				throw new ArgumentOutOfRangeException("offset");
			_InputStream.Seek(_Start + NewPosition, SeekOrigin.Begin);
			_Position = NewPosition;
			return _Position;
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}
	}
}
