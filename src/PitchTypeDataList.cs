using System;
using System.Globalization;
using System.ComponentModel;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class PitchTypeDataList {
    
    private PitchTypeDataListPitchTypeData[] pitchTypeDataField;

    [System.Xml.Serialization.XmlElementAttribute("PitchTypeData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public PitchTypeDataListPitchTypeData[] PitchTypeData {
        get {
            return this.pitchTypeDataField;
        }
        set {
            this.pitchTypeDataField = value;
        }
    }
    
    public float GetBllNotSwing(int id)
    {
        return float.Parse(PitchTypeData[id].ballNotBatAdd, CultureInfo.InvariantCulture);
    }

    public int GetDiffNum(int id)
    {
        return int.Parse(PitchTypeData[id].pitchDifficulty);
    }

    public float GetHitGood(int id)
    {
        return float.Parse(PitchTypeData[id].goodBatAdd, CultureInfo.InvariantCulture);
    }

    public float GetStrikeContact(int id)
    {
        return float.Parse(PitchTypeData[id].strikeContactAdd, CultureInfo.InvariantCulture);
    }

    public float GetStrikeSwing(int id)
    {
        return float.Parse(PitchTypeData[id].strikeBatAdd, CultureInfo.InvariantCulture);
    }

    public float GetTimePct(int id)
    {
        return float.Parse(PitchTypeData[id].timePct, CultureInfo.InvariantCulture);
    }
       
}
