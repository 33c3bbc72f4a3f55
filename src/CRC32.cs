using System.Security.Cryptography;
using System.IO;

	//Class to calculate CRC
	public class CRC32
	{
		//CRC Checksum Calculator

		//Internal CRC lookup table
		private uint[] m_crc32Table;

		//Chunk of data to calculate at a time
		private const int CHUNK_SIZE = 1024;

		/// Constructor
		public CRC32()
		{
			// Reflected form of the standard CRC-32 polynomial; the table maps each byte value to
			// its eight shift steps.
			uint Poly=0xedb88320u;

			m_crc32Table=new uint[256];

			for (uint i=0; i<256; i++)
			{ 
				uint Crc=i;

				for (uint j=8; j>0; j--)
				{
					if ((Crc & 1) == 1)
						Crc=(Crc >> 1) ^ Poly;
					else
						Crc >>= 1;
				}
				m_crc32Table[i]=Crc;
			}
		}

		/// <summary>
		/// Compute checksum from the contents of the specified stream
		/// </summary>
		public uint GetCrc32(Stream stream)
		{
			// Start at all ones and invert at the end, as standard CRC-32 does.
			uint crc=uint.MaxValue;

			byte[] data=new byte[CHUNK_SIZE];

			int size=stream.Read(data, 0, CHUNK_SIZE);

			while (size > 0)
			{
				for (int i=0; i<size; i++)
				{
					crc=(crc >> 8) ^ m_crc32Table[(data[i] ^ crc) & 0xff];
				}

				size=stream.Read(data, 0, CHUNK_SIZE);
			}

			return ~crc;
		}

		/// <summary>
		/// Compute checksum from the contents of the specified string
		/// </summary>
		public uint GetCrc32(string text)
		{
			uint crc=uint.MaxValue;

			for (int i=0; i<text.Length; i++)
			{
				// Only the low byte of each UTF-16 char counts, so this matches the stream version
				// only for single-byte text.
				crc=(crc >> 8) ^ m_crc32Table[(text[i] ^ crc) & 0xff];
			}

			return ~crc;
		}

	}
