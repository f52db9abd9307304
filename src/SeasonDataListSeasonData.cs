using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

[GeneratedCode("xsd", "4.0.30319.17929"), Serializable, DesignerCategory("code"), XmlType(AnonymousType=true)]
public class SeasonDataListSeasonData
{
    private string artId;
    private string baseCoachField;
    private string catcherArmField;
    private string districtField;
    private string hittingCoachField;
    private string idField;
    private string infieldHandsField;
    private string nameField;
    private string outfieldArmsField;
    private string outfieldHandsField;
    private string pitchCallingField;
    private string pitchingCoachField;
    private string seasonDifficultyField;
    private string teamDifficultyField;
    private string trainerField;

    [XmlAttribute]
    public string ArtID
    {
        get
        {
            return this.artId;
        }
        set
        {
            this.artId = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string BaseCoach
    {
        get
        {
            return this.baseCoachField;
        }
        set
        {
            this.baseCoachField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string CatcherArm
    {
        get
        {
            return this.catcherArmField;
        }
        set
        {
            this.catcherArmField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string District
    {
        get
        {
            return this.districtField;
        }
        set
        {
            this.districtField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string HittingCoach
    {
        get
        {
            return this.hittingCoachField;
        }
        set
        {
            this.hittingCoachField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string Id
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

    [XmlAttribute(DataType="integer")]
    public string InfieldHands
    {
        get
        {
            return this.infieldHandsField;
        }
        set
        {
            this.infieldHandsField = value;
        }
    }

    [XmlAttribute]
    public string Name
    {
        get
        {
            return this.nameField;
        }
        set
        {
            this.nameField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string OutfieldArms
    {
        get
        {
            return this.outfieldArmsField;
        }
        set
        {
            this.outfieldArmsField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string OutfieldHands
    {
        get
        {
            return this.outfieldHandsField;
        }
        set
        {
            this.outfieldHandsField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string PitchCalling
    {
        get
        {
            return this.pitchCallingField;
        }
        set
        {
            this.pitchCallingField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string PitchingCoach
    {
        get
        {
            return this.pitchingCoachField;
        }
        set
        {
            this.pitchingCoachField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string SeasonDifficulty
    {
        get
        {
            return this.seasonDifficultyField;
        }
        set
        {
            this.seasonDifficultyField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string TeamDifficulty
    {
        get
        {
            return this.teamDifficultyField;
        }
        set
        {
            this.teamDifficultyField = value;
        }
    }

    [XmlAttribute(DataType="integer")]
    public string Trainer
    {
        get
        {
            return this.trainerField;
        }
        set
        {
            this.trainerField = value;
        }
    }
}
