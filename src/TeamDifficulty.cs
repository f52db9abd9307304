using UnityEngine;
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;


[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
public class TeamDifficultyDataList {
	
	private TeamDifficultyDataListTeamDifficultyData[] teamDifficultyDataField;
	
	/// <remarks/>
	[System.Xml.Serialization.XmlElementAttribute("TeamDifficultyData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public TeamDifficultyDataListTeamDifficultyData[] TeamDifficultyData {
		get {
			return this.teamDifficultyDataField;
		}
		set {
			this.teamDifficultyDataField = value;
			int n = this.teamDifficultyDataField.Length;
			for (int i = 0; i < n; i++) {
				if(teamDifficultyDataField[i] != null){
					this.teamDifficultyDataField[i].Init();
				}
			}
		}
	}

	public float[] GetTeamDifficultyLevel(int levelNum){
		return teamDifficultyDataField[levelNum-1].starProb;
	}
}

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
public class TeamDifficultyDataListTeamDifficultyData {
	
	private string idField;
	
	private string descriptionField;
	
	private string star1ProbField;
	
	private string star2ProbField;
	
	private string star3ProbField;
	
	private string star4ProbField;
	
	private string star5ProbField;
	
	private string star6ProbField;
	
	private string star7ProbField;
	
	private string star8ProbField;
	
	private string star9ProbField;
	
	private string star10ProbField;

	public float[] starProb;

	public void Init(){
		starProb = new float[]{float.Parse(star1ProbField, CultureInfo.InvariantCulture), float.Parse(star2ProbField, CultureInfo.InvariantCulture), float.Parse(star3ProbField, CultureInfo.InvariantCulture), float.Parse(star4ProbField, CultureInfo.InvariantCulture), float.Parse(star5ProbField, CultureInfo.InvariantCulture), float.Parse(star6ProbField, CultureInfo.InvariantCulture), float.Parse(star7ProbField, CultureInfo.InvariantCulture), float.Parse(star8ProbField, CultureInfo.InvariantCulture), float.Parse(star9ProbField, CultureInfo.InvariantCulture), float.Parse(star10ProbField, CultureInfo.InvariantCulture)};
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Description {
		get {
			return this.descriptionField;
		}
		set {
			this.descriptionField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	public string ID {
		get {
			return this.idField;
		}
		set {
			this.idField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star10Prob {
		get {
			return this.star10ProbField;
		}
		set {
			this.star10ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star1Prob {
		get {
			return this.star1ProbField;
		}
		set {
			this.star1ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star2Prob {
		get {
			return this.star2ProbField;
		}
		set {
			this.star2ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star3Prob {
		get {
			return this.star3ProbField;
		}
		set {
			this.star3ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star4Prob {
		get {
			return this.star4ProbField;
		}
		set {
			this.star4ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star5Prob {
		get {
			return this.star5ProbField;
		}
		set {
			this.star5ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star6Prob {
		get {
			return this.star6ProbField;
		}
		set {
			this.star6ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star7Prob {
		get {
			return this.star7ProbField;
		}
		set {
			this.star7ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star8Prob {
		get {
			return this.star8ProbField;
		}
		set {
			this.star8ProbField = value;
		}
	}
	
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string Star9Prob {
		get {
			return this.star9ProbField;
		}
		set {
			this.star9ProbField = value;
		}
	}
}
