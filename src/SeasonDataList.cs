using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

[GeneratedCode("xsd", "4.0.30319.17929"), Serializable, DesignerCategory("code"), XmlType(AnonymousType=true), XmlRoot(Namespace="", IsNullable=false)]
public class SeasonDataList {
	private SeasonDataListSeasonData[] seasonDataField;
	public int GetArtId(int level, int teamNum) {
		return int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].ArtID);
	}
	public int GetDifficulty(int level, int teamNum) {
		return int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].TeamDifficulty);
	}
	public int GetDistrict(int level, int teamNum) {
		return int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].District);
	}
	public string GetSeasonTeamName(int level, int teamNum) {
		return this.seasonDataField[(level - 1) * 17 + teamNum].Name;
	}
	public int GetUpgradeLevel(int level, int teamNum, EUpgradeCategory upgrade) {
		int result;
		if (upgrade == EUpgradeCategory.PitchingCoach) {
			result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].PitchingCoach);
		} else {
			if (upgrade == EUpgradeCategory.HittingCoach) {
				result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].HittingCoach);
			} else {
				if (upgrade == EUpgradeCategory.BaseCoach) {
					result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].BaseCoach);
				} else {
					if (upgrade == EUpgradeCategory.Trainer) {
						result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].Trainer);
					} else {
						if (upgrade == EUpgradeCategory.PitchCalling) {
							result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].PitchCalling);
						} else {
							if (upgrade == EUpgradeCategory.CatcherArm) {
								result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].CatcherArm);
							} else {
								if (upgrade == EUpgradeCategory.InfieldHands) {
									result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].InfieldHands);
								} else {
									if (upgrade == EUpgradeCategory.OutfieldHands) {
										result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].OutfieldHands);
									} else {
										if (upgrade == EUpgradeCategory.OutfieldArms) {
											result = int.Parse(this.seasonDataField[(level - 1) * 17 + teamNum].OutfieldArms);
										} else {
											result = 0;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}
	[XmlElement("SeasonData", Form=XmlSchemaForm.Unqualified)]
	public SeasonDataListSeasonData[] SeasonData {
		get {
			return this.seasonDataField;
		}
		set {
			this.seasonDataField = value;
		}
	}
}
