/*
 * Value types describing a gauge scale and a gauge's saved display state, with XML persistence for
 * the state. SteamGaugeState has per-layer arrays sized by its first constructor, a copy
 * constructor that clones arrays and non-null strings, and Serialize/DeSerialize as the core that
 * ToXml, FromXml and Save build on. DeSerialize replaces the whole struct value it is called on,
 * so FromXml overwrites every field of that variable.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace WMR100WxStation
{
    public struct ScaleSpec
    {
        public string Name;
        public OrientationKind HowOriented;
        public double DisplayMin, DisplayMax, HardMin, HardMax;
        public int[] Layers;
        /// <summary>
        /// ss.Name must be non-null because Clone is called on it unconditionally.
        /// </summary>
        public ScaleSpec(ScaleSpec ss)
        {
            Name = (string)ss.Name.Clone();
            HowOriented = ss.HowOriented;
            DisplayMax = ss.DisplayMax;
            DisplayMin = ss.DisplayMin;
            HardMax = ss.HardMax;
            HardMin = ss.HardMin;
            Layers = null;
        }
    }

	[XmlType(AnonymousType = true)] 
	public struct SteamGaugeState
	{
		public string SpecFilePath;
		public string HorizontalTitle, VerticalTitle;
        public int ActivePointerGroup, ActiveAxisGroup;
		public int[] ActiveScaleGroup,
            ActiveTickGroup;
        public bool[] EnabledOptions;
		public double MinAspectRatio, MaxAspectRatio;
		public bool AutoScale;
		public PointerAnimationKind Animation;
		/// <summary>
		/// NumLayers sets the length of all three per-layer arrays; new arrays start zeroed, so
		/// each layer begins on group 0 with options off, and bounds of 0 and 1e99 leave the aspect
		/// ratio effectively unconstrained.
		/// </summary>
		public SteamGaugeState(int NumLayers)
		{
            SpecFilePath = null;
            HorizontalTitle = "";
            VerticalTitle = "";
			Animation = PointerAnimationKind.HighQuality;
            AutoScale = false;
            ActivePointerGroup = 0;
            ActiveAxisGroup = 0;
            ActiveScaleGroup = new int[NumLayers];
            ActiveScaleGroup.Initialize();
            ActiveTickGroup = new int[NumLayers];
            ActiveTickGroup.Initialize();

            EnabledOptions = new bool[NumLayers];
			MinAspectRatio = 0.0;
			MaxAspectRatio = 1.0e99;

		}
		/// <summary>
		/// Strings and EnabledOptions may be null in the source and stay null, but ActiveScaleGroup
		/// and ActiveTickGroup are cloned unconditionally, so both must be non-null.
		/// </summary>
		public SteamGaugeState(SteamGaugeState State)
		{
            SpecFilePath = null;
            HorizontalTitle = null;
            VerticalTitle = null;
            EnabledOptions = null;
            if (State.SpecFilePath != null)
			    SpecFilePath = (string)State.SpecFilePath.Clone();
            if (State.HorizontalTitle != null)
                HorizontalTitle = (string)State.HorizontalTitle.Clone();
            if (State.VerticalTitle != null)
                VerticalTitle = (string)State.VerticalTitle.Clone();
			Animation = State.Animation;
			AutoScale = State.AutoScale;
            ActiveAxisGroup = State.ActiveAxisGroup;
            ActivePointerGroup = State.ActivePointerGroup;
            ActiveScaleGroup = (int[])State.ActiveScaleGroup.Clone();
            ActiveTickGroup = (int[])State.ActiveTickGroup.Clone();
            if (State.EnabledOptions != null)
                EnabledOptions = (bool[])State.EnabledOptions.Clone();
			MinAspectRatio = State.MinAspectRatio;
			MaxAspectRatio = State.MaxAspectRatio;
		}
		public string ToXml()
		{
			MemoryStream sm = new MemoryStream();
			Serialize(sm);
			// The stream is rewound after writing so the reader starts at the beginning of the XML
			// rather than at the end.
			sm.Seek(0, SeekOrigin.Begin);
			StreamReader sr = new StreamReader(sm);
			string s = sr.ReadToEnd();
			sr.Close();
			return s;
		}
		public void FromXml(string xml)
		{
			MemoryStream sm = new MemoryStream();
			StreamWriter sw = new StreamWriter(sm);
			sw.Write(xml);
			sw.Flush();
			sm.Seek(0, SeekOrigin.Begin);
			// A false result, from any exception during deserialization, becomes an
			// InvalidOperationException here.
			bool Loaded = DeSerialize(sm);
			sm.Close();
			if (!Loaded)
				throw new InvalidOperationException("The XML could not be read as a SteamGaugeState.");
		}
		public bool Save(string Path,bool Overwrite)
		{
            const FileMode CreateMode = FileMode.CreateNew;
            const FileMode OverwriteMode = FileMode.Create;
			bool Success = true;
			try
			{
				// With Overwrite false, CreateNew makes the open fail if the file already exists,
				// which the catch reports as false.
				Stream fs = File.Open(Path, Overwrite ? OverwriteMode : CreateMode, FileAccess.Write);
				Serialize(fs);
				fs.Close();
			}
			catch
			{
				Success = false;
			}
			return Success;
		}
		public bool Load(string Path)
		{
			bool Success = true;
			return Success;
		}
		public bool Serialize(Stream OutStream)
		{
			bool Success = true;
			try
			{
				XmlSerializer XS = new XmlSerializer(typeof(SteamGaugeState));
				XS.Serialize(OutStream, this);
			}
			catch
			{
				Success = false;
			}
			return Success;
		}
		public bool DeSerialize(Stream InStream)
		{
			bool Success = true;
			try
			{
				XmlSerializer XS = new XmlSerializer(typeof(SteamGaugeState));
				// Assigning to this replaces every field at once, so a failed parse leaves the
				// previous contents untouched.
				this = (SteamGaugeState)XS.Deserialize(InStream);
			}
			catch
			{
				Success = false;
			}
			return Success;
		}
	} // End structure SteamGaugeState
}
