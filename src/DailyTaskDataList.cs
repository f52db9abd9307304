using System;
using System.ComponentModel;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class DailyTaskDataList {
    
    private DailyTaskDataListDailyTaskData[] dailyTaskDataField;

    public TaskStats GetDailyTask(int id)
    {
        return GetTaskStats((ETask)int.Parse(DailyTaskData[id].TaskType),DailyTaskData[id].TaskPara1,DailyTaskData[id].TaskPara2,DailyTaskData[id].TaskPara3);
    }
    public string GetInfo(int id)
    {
        return  DailyTaskData[id].TaskDes;
    }

    public string GetName(int id)
    {
        return DailyTaskData[id].TaskName;
    }

    private TaskStats GetTaskStats(ETask task,string num0, string num1, string num2) 
    {
        TaskStats ts = new TaskStats();
        ts.task = task;
		switch (task)
        {
            case ETask.Behavior:
            case ETask.ScoresPerGame:
            case ETask.Scores:
            case ETask.ScoreInChallenge:
            case ETask.BehaviorIn2Strike:
            case ETask.PitchesStrikeOut:
            case ETask.HitStreakInChallenge:
            case ETask.BehaviorInFallOut:
            case ETask.StrikeOutInBasesLoaded:
            case ETask.WinGame:
            case ETask.ShutoutAndScores:
            case ETask.SeasonRank:
            case ETask.Draft:
            case ETask.CupRound:
                    ts.statsNum = int.Parse(num0);
				if (num1 != null) {
					ts.num1= int.Parse(num1);
				} else {
					ts.num1 = -1;
					break;
				}
				break;
			case ETask.BehaviorGame:
            case ETask.ScoresByBehavior:
                ts.statsNum = int.Parse(num1);
				if (num0 != null) {
					ts.num1= int.Parse(num0);
				} else {
					ts.num1 = -1;
				}
				if (num2 != null) {
						ts.num2= int.Parse(num2);
						return ts;
				} else {
						ts.num2 = -1;
						return ts;
				}
			case ETask.Shutout:
            case ETask.RegluarSeason:
            case ETask.SeasonFianl:
                return ts;
            default:
                return ts;
        }
		if (num2 != null) {
    			ts.num2= int.Parse(num2);
				return ts;
		} else {
				ts.num2 = -1;
				return ts;
		}
    }

    public int GetTotalNumofTask(int id)
    {
        return GetTotalNumofTask((ETask)int.Parse(DailyTaskData[id].TaskType), DailyTaskData[id].TaskPara1, DailyTaskData[id].TaskPara2, DailyTaskData[id].TaskPara3);
    }

    private int GetTotalNumofTask(ETask task, string num0, string num1, string num2)
    {
        switch (task)
        {
            case ETask.Behavior:
            case ETask.Scores:
            case ETask.BehaviorIn2Strike:
            case ETask.BehaviorInFallOut:
            case ETask.StrikeOutInBasesLoaded:
            case ETask.WinGame:
            case ETask.Draft:
                return int.Parse(num0);
            case ETask.BehaviorGame:
            case ETask.ScoresPerGame:
            case ETask.ScoreInChallenge:
            case ETask.PitchesStrikeOut:
            case ETask.HitStreakInChallenge:
            case ETask.Shutout:
            case ETask.RegluarSeason:
            case ETask.SeasonFianl:
            case ETask.ShutoutAndScores:
            case ETask.SeasonRank:
            case ETask.CupRound:
                return 1;
            case ETask.ScoresByBehavior:
                return int.Parse(num1);
        }
        return 1;
    }
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DailyTaskData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DailyTaskDataListDailyTaskData[] DailyTaskData {
        get {
            return this.dailyTaskDataField;
        }
        set {
            this.dailyTaskDataField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class DailyTaskDataListDailyTaskData {
    
    private string idField;
    
    private string taskNameField;
    
    private string taskDesField;
    
    private string taskTypeField;
    
    private string taskPara1Field;
    
    private string taskPara2Field;
    
    private string taskPara3Field;
    
    private string rewardPackIdField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string TaskName {
        get {
            return this.taskNameField;
        }
        set {
            this.taskNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string TaskDes {
        get {
            return this.taskDesField;
        }
        set {
            this.taskDesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string TaskType {
        get {
            return this.taskTypeField;
        }
        set {
            this.taskTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string TaskPara1 {
        get {
            return this.taskPara1Field;
        }
        set {
            this.taskPara1Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string TaskPara2 {
        get {
            return this.taskPara2Field;
        }
        set {
            this.taskPara2Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string TaskPara3 {
        get {
            return this.taskPara3Field;
        }
        set {
            this.taskPara3Field = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string RewardPackId {
        get {
            return this.rewardPackIdField;
        }
        set {
            this.rewardPackIdField = value;
        }
    }
}
