using System;
using System.Globalization;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using UnityEngine;

[Serializable]
[GeneratedCode ("xsd", "4.0.30319.17929")]
[DesignerCategory ("code")]
[XmlType (AnonymousType = true)]
[XmlRoot (Namespace = "", IsNullable = false)]
public class RewardsPackDataList
{
	private RewardsPackDataListRewardsPackData[] rewardsPackDataField;

	public RewardData GetReward(int packId)
	{
		packId %= 100;
		RewardData reward = new RewardData ();
		float allProb=0;
		float prob = UnityEngine.Random.Range (0f, 1f);
		for (int i=0; i<8; i++) {
			allProb+=RewardsPackData[packId-1].itemProb[i];
			if(allProb>prob)
			{
				reward.type=RewardsPackData[packId-1].itemType[i];
				reward.id=RewardsPackData[packId-1].itemId[i];
				reward.num=RewardsPackData[packId-1].itemNum[i];
				return reward;
			}
		}
		reward.type=RewardsPackData[packId-1].itemType[8];
		reward.id=RewardsPackData[packId-1].itemId[8];
		reward.num=RewardsPackData[packId-1].itemNum[8];
		return reward;
	}

	[XmlElement("RewardsPackData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public RewardsPackDataListRewardsPackData[] RewardsPackData {
		get {
			return this.rewardsPackDataField;
		}
		set {
			rewardsPackDataField = value;
			for (int i=0; i<rewardsPackDataField.Length; i++) {
				rewardsPackDataField[i].Init();
			}
		}
	}
}

[Serializable]
[GeneratedCode ("xsd", "4.0.30319.17929")]
[XmlType (AnonymousType = true)]
[DesignerCategory ("code")]
public class RewardsPackDataListRewardsPackData
{
	private string idField;

	private string item1TypeField;

	private string item1IdField;

	private string item1NoField;

	private string item1ProbField;

	private string item2TypeField;

	private string item2IdField;

	private string item2NoField;

	private string item2ProbField;

	private string item3TypeField;

	private string item3IdField;

	private string item3NoField;

	private string item3ProbField;

	private string item4TypeField;

	private string item4IdField;

	private string item4NoField;

	private string item4ProbField;

	private string item5TypeField;

	private string item5IdField;

	private string item5NoField;

	private string item5ProbField;

	private string item6TypeField;

	private string item6IdField;

	private string item6NoField;

	private string item6ProbField;

	private string item7TypeField;

	private string item7IdField;

	private string item7NoField;

	private string item7ProbField;

	private string item8TypeField;

	private string item8IdField;

	private string item8NoField;

	private string item8ProbField;

	private string item9TypeField;

	private string item9IdField;

	private string item9NoField;

	private string item9ProbField;

	public int[] itemId;
	
	public int[] itemNum;
	
	public int[] itemType;

	public float[] itemProb;

	public void Init()
	{
		itemProb = new float[]{float.Parse(Item1Prob, CultureInfo.InvariantCulture),float.Parse(Item2Prob, CultureInfo.InvariantCulture),float.Parse(Item3Prob, CultureInfo.InvariantCulture),float.Parse(Item4Prob, CultureInfo.InvariantCulture),float.Parse(Item5Prob, CultureInfo.InvariantCulture),
			float.Parse(Item6Prob, CultureInfo.InvariantCulture),float.Parse(Item7Prob, CultureInfo.InvariantCulture),float.Parse(Item8Prob, CultureInfo.InvariantCulture),float.Parse(Item9Prob, CultureInfo.InvariantCulture)};

		itemId = new int[]{int.Parse(Item1Id),int.Parse(Item2Id),int.Parse(Item3Id),int.Parse(Item4Id),int.Parse(Item5Id),
			int.Parse(Item6Id),int.Parse(Item7Id),int.Parse(Item8Id),int.Parse(Item9Id)};

		itemNum = new int[]{int.Parse(Item1No),int.Parse(Item2No),int.Parse(Item3No),int.Parse(Item4No),int.Parse(Item5No),
			int.Parse(Item6No),int.Parse(Item7No),int.Parse(Item8No),int.Parse(Item9No)};

		itemType = new int[]{int.Parse(Item1Type),int.Parse(Item2Type),int.Parse(Item3Type),int.Parse(Item4Type),int.Parse(Item5Type),
			int.Parse(Item6Type),int.Parse(Item7Type),int.Parse(Item8Type),int.Parse(Item9Type)};
	}

	[XmlAttribute(DataType = "integer")]
	public string ID {
		get {
			return this.idField;
		}
		set {
			this.idField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item1Id {
		get {
			return this.item1IdField;
		}
		set {
			this.item1IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item1No {
		get {
			return this.item1NoField;
		}
		set {
			this.item1NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item1Prob {
		get {
			return this.item1ProbField;
		}
		set {
			this.item1ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item1Type {
		get {
			return this.item1TypeField;
		}
		set {
			this.item1TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item2Id {
		get {
			return this.item2IdField;
		}
		set {
			this.item2IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item2No {
		get {
			return this.item2NoField;
		}
		set {
			this.item2NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item2Prob {
		get {
			return this.item2ProbField;
		}
		set {
			this.item2ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item2Type {
		get {
			return this.item2TypeField;
		}
		set {
			this.item2TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item3Id {
		get {
			return this.item3IdField;
		}
		set {
			this.item3IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item3No {
		get {
			return this.item3NoField;
		}
		set {
			this.item3NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item3Prob {
		get {
			return this.item3ProbField;
		}
		set {
			this.item3ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item3Type {
		get {
			return this.item3TypeField;
		}
		set {
			this.item3TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item4Id {
		get {
			return this.item4IdField;
		}
		set {
			this.item4IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item4No {
		get {
			return this.item4NoField;
		}
		set {
			this.item4NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item4Prob {
		get {
			return this.item4ProbField;
		}
		set {
			this.item4ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item4Type {
		get {
			return this.item4TypeField;
		}
		set {
			this.item4TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item5Id {
		get {
			return this.item5IdField;
		}
		set {
			this.item5IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item5No {
		get {
			return this.item5NoField;
		}
		set {
			this.item5NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item5Prob {
		get {
			return this.item5ProbField;
		}
		set {
			this.item5ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item5Type {
		get {
			return this.item5TypeField;
		}
		set {
			this.item5TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item6Id {
		get {
			return this.item6IdField;
		}
		set {
			this.item6IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item6No {
		get {
			return this.item6NoField;
		}
		set {
			this.item6NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item6Prob {
		get {
			return this.item6ProbField;
		}
		set {
			this.item6ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item6Type {
		get {
			return this.item6TypeField;
		}
		set {
			this.item6TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item7Id {
		get {
			return this.item7IdField;
		}
		set {
			this.item7IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item7No {
		get {
			return this.item7NoField;
		}
		set {
			this.item7NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item7Prob {
		get {
			return this.item7ProbField;
		}
		set {
			this.item7ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item7Type {
		get {
			return this.item7TypeField;
		}
		set {
			this.item7TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item8Id {
		get {
			return this.item8IdField;
		}
		set {
			this.item8IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item8No {
		get {
			return this.item8NoField;
		}
		set {
			this.item8NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item8Prob {
		get {
			return this.item8ProbField;
		}
		set {
			this.item8ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item8Type {
		get {
			return this.item8TypeField;
		}
		set {
			this.item8TypeField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item9Id {
		get {
			return this.item9IdField;
		}
		set {
			this.item9IdField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item9No {
		get {
			return this.item9NoField;
		}
		set {
			this.item9NoField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item9Prob {
		get {
			return this.item9ProbField;
		}
		set {
			this.item9ProbField = value;
		}
	}

	[XmlAttribute(DataType = "integer")]
	public string Item9Type {
		get {
			return this.item9TypeField;
		}
		set {
			this.item9TypeField = value;
		}
	}
}
