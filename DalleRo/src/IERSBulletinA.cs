/*
 * Loads daily IERS Earth-orientation records and serves them by date. Each record is keyed by its
 * modified Julian date rounded to a long and stored in one Hashtable, filled either from a
 * fixed-column text file or from the compact binary form that WriteBinaryFile produces. Lookup
 * rounds the requested date the same way, so any time within the same rounded day finds the same
 * record.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

namespace DalleRo
{
	public class IersBulletinA
	{
		#region Constructors

		/// <summary>
		/// Any failure while loading, including a repeated MJD rejected by Hashtable.Add, leaves
		/// info null, and Lookup then returns false for every date.
		/// </summary>
		public IersBulletinA(string DataFilePath, bool FileIsBinary)
		{
			info = new Hashtable(15000);
			try
			{
				if (FileIsBinary)
					ReadBinaryFile(DataFilePath);
				else
				{
					StreamReader sr = new System.IO.StreamReader(DataFilePath);
					LoadIersData(sr);
					sr.Close();
				}
			}
			catch
			{ info = null; }
		}

		#endregion

		#region Utilities

		public void WriteBinaryFile(string FilePath)
		{
			// CreateNew throws if the file already exists. The layout is an int32 count, then
			// seven floats per record in Hashtable enumeration order, so records come out
			// unordered and the doubles lose precision.
			FileStream fs = System.IO.File.Open(FilePath, FileMode.CreateNew);
			BinaryWriter bw = new System.IO.BinaryWriter(fs);
			// Count
			IEnumerator ie = info.GetEnumerator();
			bw.Write(info.Count);
			ie.Reset();
			while (ie.MoveNext())
			{
				object o = ie.Current;
				DictionaryEntry de = (DictionaryEntry)o;
				// key = double as long: (long)de.Key;
				IersInfo iersInfo = (IersInfo)de.Value;
				bw.Write((float)iersInfo.mjd);
				bw.Write((float)iersInfo.PolarMotionX);
				bw.Write((float)iersInfo.PolarMotionY);
				bw.Write((float)iersInfo.Ut1Utc);
				bw.Write((float)iersInfo.LengthOfDay);
				bw.Write((float)iersInfo.dPsi);
				bw.Write((float)iersInfo.dEpsilon);
			}
			bw.Flush();
			bw.Close();
		}

		public void ReadBinaryFile(string FilePath)
		{
			FileStream fs = System.IO.File.Open(FilePath, FileMode.Open);
			BinaryReader br = new System.IO.BinaryReader(fs);
			// The count header sizes the table, and the records must follow the layout that
			// WriteBinaryFile writes.
			int count = br.ReadInt32();
			info = new Hashtable(count);
			IersInfo iersInfo;
			for (int i = 0; i < count; ++i)
			{
				iersInfo.mjd = br.ReadSingle();
				iersInfo.PolarMotionX = br.ReadSingle();
				iersInfo.PolarMotionY = br.ReadSingle();
				iersInfo.Ut1Utc = br.ReadSingle();
				iersInfo.LengthOfDay = br.ReadSingle();
				iersInfo.dPsi = br.ReadSingle();
				iersInfo.dEpsilon = br.ReadSingle();
				long Key = (long)Math.Round(iersInfo.mjd);
				info.Add(Key, iersInfo);
			}
			br.Close();
		}


		public bool Lookup(double Mjd, out IersInfo Result)
		{
			Result = new IersInfo();
			if (info == null)
				return false;
			// For example, 58849.6 becomes key 58850; Math.Round by default sends exact halves to
			// the even neighbour.
			long key = (long)Math.Round(Mjd);
			bool ok = false;
			if (info.Contains(key))
			{
				Result = (IersInfo)info[key];
				ok = true;
			}
			return ok;
		}

		#endregion

		#region Parsers
		private void LoadIersData(StreamReader sr)
		{
			// Read rest of file line-wise
			string s;

			while ((s = sr.ReadLine()) != null)
			{
				// Lines shorter than 126 characters, such as headers, are skipped quietly, so
				// ParseLine's own length check is never reached from here.
				if (s.Length >= 126)
				{
					IersInfo thisInfo = ParseLine(s);
					// Add to list
					long Key = (long)Math.Round(thisInfo.mjd);
					info.Add(Key, thisInfo);
				}
			}
		}

		private double ParseDouble(string s)
		{
			// There are sometimes fields with spaces - return NaN for those
			if (s.IndexOf(".") < 0)
				return Double.NaN;
			double t;
			if (!Double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out t))
				t = 0;
			return t;
		}

		private IersInfo ParseLine(string line)
		{
			// Is this line worth doing?
			if (line.Length < 126)
				throw new InvalidDataException("IERS file line too short");
			IersInfo info = new IersInfo();
			// Mean Julian date is at
			info.mjd = ParseDouble(line.Substring(7, 8));
			// Polar motion in arcsec to radians
			info.PolarMotionX = ParseDouble(line.Substring(18, 9));
			// This factor converts arcseconds to radians.
			info.PolarMotionX *= 4.84813681109536e-06;
			info.PolarMotionY = ParseDouble(line.Substring(37, 9));
			info.PolarMotionY *= 4.84813681109536e-06;
			// UT1-UTC in seconds to fraction of day
			info.Ut1Utc = ParseDouble(line.Substring(58, 10));
			// For example, a UT1-UTC of 0.5 s becomes about 5.79e-6 day.
			info.Ut1Utc /= 86400.0;
			// LOD in milliseconds to fraction of day
			info.LengthOfDay = ParseDouble(line.Substring(79, 7));
			info.LengthOfDay /= 1000.0 * 86400.0;
			// Nutations in milliarcseconds to radians
			info.dPsi = ParseDouble(line.Substring(97, 9));
			info.dPsi *= 0.001 * 4.84813681109536e-06;
			info.dEpsilon = ParseDouble(line.Substring(116, 9));
			info.dEpsilon *= 0.001 * 4.84813681109536e-06;
			return info;
		}

		#endregion

		#region Data
		// Key = modified mean julian date, data = IersInfo struct
		private Hashtable info;
		#endregion
	}
}
