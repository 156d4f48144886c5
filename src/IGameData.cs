/*
 * Lists the shared game data: version and id, the bet and line lists each with a Byte index and a
 * current value, the denom, credit and cash, the gamble flags and limits, the logo page count,
 * voice level, language and math version.
 */
using System;

public interface IGameData
{
	string gameVersion { get; set; }
	string gameID { get; set; }

	int[] betList { get; set; }
	Byte betIndex { get; set; }
	int bet { get; set; }

	int[] lineList { get; set; }
	Byte lineIndex { get; set; }
	int line { get; set; }

	Byte denomIndex { get; set; }
	double denom { get; set; }

	long credit { get; set; }
	double cash { get; set; }

	bool havePlayGamble { get; set; }
	bool haveInGambleAndSaveHistory { get; set; }

	Byte logoPageCount { get; set; }

	float voiceLevel { get; set; }
	string language { get; set; }

	Byte gambleMaxTimesLimit { get; set; }
	Byte gambleTimesLimit { get; set; }
	UInt64 gambleWinLimit { get; set; }

	string gameMathVersion { get; set; }
}
