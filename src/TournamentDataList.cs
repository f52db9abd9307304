using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
[Serializable]
[DesignerCategory("code")]
[GeneratedCode("xsd", "4.0.30319.17929")]
public class TournamentDataList
{
	[XmlElement("TournamentData", Form = XmlSchemaForm.Unqualified)]
	public TournamentDataListTournamentData[] TournamentData
	{
		get
		{
			return this.tournamentDataField;
		}
		set
		{
			this.tournamentDataField = value;
		}
	}

	public int GetEntryFeeNum(int level)
	{
		return int.Parse(this.tournamentDataField[level - 1].EntryFee);
	}

	public int GetRewardPack(int level)
	{
		return int.Parse(this.tournamentDataField[level - 1].LimitedTimeReward);
	}

	public int GetMinDifficulty(int level, int round)
	{
		switch (round)
		{
		case 0:
			return int.Parse(this.tournamentDataField[level - 1].FirstDifficultyBottom);
		case 1:
			return int.Parse(this.tournamentDataField[level - 1].SecondDifficultyBottom);
		case 2:
			return int.Parse(this.tournamentDataField[level - 1].SemiDifficultyBottom);
		default:
			return int.Parse(this.tournamentDataField[level - 1].FinalDifficultyBottom);
		}
	}

	public int GetMaxDifficulty(int level, int round)
	{
		switch (round)
		{
		default:
			return int.Parse(this.tournamentDataField[level - 1].FinalDifficultyTop);
		case 0:
			return int.Parse(this.tournamentDataField[level - 1].FirstDifficultyTop);
		case 1:
			return int.Parse(this.tournamentDataField[level - 1].SecondDifficultyTop);
		case 2:
			return int.Parse(this.tournamentDataField[level - 1].SemiDifficultyTop);
		}
	}

	private TournamentDataListTournamentData[] tournamentDataField;
}
