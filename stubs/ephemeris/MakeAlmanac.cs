// Stand-in tool (stubs/ephemeris): turns the JPL ASCII files in the current folder, written by
// de405_to_ascii.py, into DalleRo's binary ephemeris with JplEphemeris.AsciiEphemerisToBinary.
// Usage: mono MakeAlmanac.exe StartYear EndYear StepYears OutputFile
using System;
using DalleRo;

static class MakeAlmanac
{
	static int Main(string[] args)
	{
		string msgs;
		bool ok = JplEphemeris.AsciiEphemerisToBinary(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]),
			"", 405, null, args[3], out msgs);
		if (!ok)
			Console.Error.WriteLine(msgs);
		return ok ? 0 : 1;
	}
}
