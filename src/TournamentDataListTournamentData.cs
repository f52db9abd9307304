using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DesignerCategory("code")]
[XmlType(AnonymousType = true)]
public class TournamentDataListTournamentData
{
	[XmlAttribute(DataType = "integer")]
	public string ID
	{
		get
		{
			return this.idField;
		}
		set
		{
			this.idField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string TournamentDifficulty
	{
		get
		{
			return this.tournamentDifficultyField;
		}
		set
		{
			this.tournamentDifficultyField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string FirstDifficultyBottom
	{
		get
		{
			return this.firstDifficultyBottomField;
		}
		set
		{
			this.firstDifficultyBottomField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string FirstDifficultyTop
	{
		get
		{
			return this.firstDifficultyTopField;
		}
		set
		{
			this.firstDifficultyTopField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string SecondDifficultyBottom
	{
		get
		{
			return this.secondDifficultyBottomField;
		}
		set
		{
			this.secondDifficultyBottomField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string SecondDifficultyTop
	{
		get
		{
			return this.secondDifficultyTopField;
		}
		set
		{
			this.secondDifficultyTopField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string SemiDifficultyBottom
	{
		get
		{
			return this.semiDifficultyBottomField;
		}
		set
		{
			this.semiDifficultyBottomField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string SemiDifficultyTop
	{
		get
		{
			return this.semiDifficultyTopField;
		}
		set
		{
			this.semiDifficultyTopField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string FinalDifficultyBottom
	{
		get
		{
			return this.finalDifficultyBottomField;
		}
		set
		{
			this.finalDifficultyBottomField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string FinalDifficultyTop
	{
		get
		{
			return this.finalDifficultyTopField;
		}
		set
		{
			this.finalDifficultyTopField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string WinRewardType
	{
		get
		{
			return this.winRewardTypeField;
		}
		set
		{
			this.winRewardTypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string WinReward
	{
		get
		{
			return this.winRewardField;
		}
		set
		{
			this.winRewardField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string LostRewardType
	{
		get
		{
			return this.lostRewardTypeField;
		}
		set
		{
			this.lostRewardTypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string LostReward
	{
		get
		{
			return this.lostRewardField;
		}
		set
		{
			this.lostRewardField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string LimitedTimeReward
	{
		get
		{
			return this.limitedTimeRewardField;
		}
		set
		{
			this.limitedTimeRewardField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string RefreshTime
	{
		get
		{
			return this.refreshTimeField;
		}
		set
		{
			this.refreshTimeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string EntryFeeType
	{
		get
		{
			return this.entryFeeTypeField;
		}
		set
		{
			this.entryFeeTypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string EntryFee
	{
		get
		{
			return this.entryFeeField;
		}
		set
		{
			this.entryFeeField = value;
		}
	}

	private string idField;

	private string tournamentDifficultyField;

	private string firstDifficultyBottomField;

	private string firstDifficultyTopField;

	private string secondDifficultyBottomField;

	private string secondDifficultyTopField;

	private string semiDifficultyBottomField;

	private string semiDifficultyTopField;

	private string finalDifficultyBottomField;

	private string finalDifficultyTopField;

	private string winRewardTypeField;

	private string winRewardField;

	private string lostRewardTypeField;

	private string lostRewardField;

	private string limitedTimeRewardField;

	private string refreshTimeField;

	private string entryFeeTypeField;

	private string entryFeeField;
}
