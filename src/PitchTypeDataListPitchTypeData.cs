using System;
using System.ComponentModel;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class PitchTypeDataListPitchTypeData {
    
    private string ballNotBatAddField;
    
    private string goodBatAddField;
    
    private string pitchDifficultyField;
    
    private string strikeBatAddField;
    
    private string strikeContactAddField;
    
    private string timePctField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ballNotBatAdd {
        get {
            return this.ballNotBatAddField;
        }
        set {
            this.ballNotBatAddField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string goodBatAdd {
        get {
            return this.goodBatAddField;
        }
        set {
            this.goodBatAddField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string pitchDifficulty {
        get {
            return this.pitchDifficultyField;
        }
        set {
            this.pitchDifficultyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string strikeBatAdd {
        get {
            return this.strikeBatAddField;
        }
        set {
            this.strikeBatAddField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string strikeContactAdd {
        get {
            return this.strikeContactAddField;
        }
        set {
            this.strikeContactAddField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string timePct {
        get {
            return this.timePctField;
        }
        set {
            this.timePctField = value;
        }
    }
}
