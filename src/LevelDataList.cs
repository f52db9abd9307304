using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;

[Serializable()]
[GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true)]
public class LevelDataListLevelData {
    
    private string idField;
    
    private string levelField;
    
    private string upgradeCon1DesField;
    
    private string upgradeCon1Field;
    
    private string con1Para1Field;
    
    private string con1Para2Field;
    
    private string con1Para3Field;
    
    private string upgradeCon2DesField;
    
    private string upgradeCon2Field;
    
    private string con2Para1Field;
    
    private string con2Para2Field;
    
    private string con2Para3Field;
    
    private string upgradeCon3DesField;
    
    private string upgradeCon3Field;
    
    private string con3Para1Field;
    
    private string con3Para2Field;
    
    private string con3Para3Field;
    
    private string reward1Field;
    
    private string reward1TypeField;
    
    private string reward1IDField;
    
    private string reward1CountField;
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con1Para1 {
        get {
            return this.con1Para1Field;
        }
        set {
            this.con1Para1Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con1Para2 {
        get {
            return this.con1Para2Field;
        }
        set {
            this.con1Para2Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con1Para3 {
        get {
            return this.con1Para3Field;
        }
        set {
            this.con1Para3Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con2Para1 {
        get {
            return this.con2Para1Field;
        }
        set {
            this.con2Para1Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con2Para2 {
        get {
            return this.con2Para2Field;
        }
        set {
            this.con2Para2Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con2Para3 {
        get {
            return this.con2Para3Field;
        }
        set {
            this.con2Para3Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con3Para1 {
        get {
            return this.con3Para1Field;
        }
        set {
            this.con3Para1Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con3Para2 {
        get {
            return this.con3Para2Field;
        }
        set {
            this.con3Para2Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string con3Para3 {
        get {
            return this.con3Para3Field;
        }
        set {
            this.con3Para3Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string level {
        get {
            return this.levelField;
        }
        set {
            this.levelField = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public string reward1 {
        get {
            return this.reward1Field;
        }
        set {
            this.reward1Field = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string reward1Count {
        get {
            return this.reward1CountField;
        }
        set {
            this.reward1CountField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string reward1ID {
        get {
            return this.reward1IDField;
        }
        set {
            this.reward1IDField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string reward1Type {
        get {
            return this.reward1TypeField;
        }
        set {
            this.reward1TypeField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string upgradeCon1 {
        get {
            return this.upgradeCon1Field;
        }
        set {
            this.upgradeCon1Field = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public string upgradeCon1Des {
        get {
            return this.upgradeCon1DesField;
        }
        set {
            this.upgradeCon1DesField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string upgradeCon2 {
        get {
            return this.upgradeCon2Field;
        }
        set {
            this.upgradeCon2Field = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public string upgradeCon2Des {
        get {
            return this.upgradeCon2DesField;
        }
        set {
            this.upgradeCon2DesField = value;
        }
    }
    
    [XmlAttributeAttribute(DataType="integer")]
    public string upgradeCon3 {
        get {
            return this.upgradeCon3Field;
        }
        set {
            this.upgradeCon3Field = value;
        }
    }
    
    [XmlAttributeAttribute()]
    public string upgradeCon3Des {
        get {
            return this.upgradeCon3DesField;
        }
        set {
            this.upgradeCon3DesField = value;
        }
    }
}

[Serializable()]
[GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true)]
[XmlRootAttribute(Namespace="", IsNullable=false)]
public class LevelDataList {
    
    private LevelDataListLevelData[] levelDataField;

    public LevelDataList() {
    }

    [XmlElementAttribute("LevelData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public LevelDataListLevelData[] LevelData {
        get {
            return this.levelDataField;
        }
        set {
            this.levelDataField = value;
        }
    }

    private TaskStats GetTaskStats(ETask task, string num0, string num1, string num2)
    {
        TaskStats taskStats = new TaskStats();
        taskStats.task = task;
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
                taskStats.statsNum = int.Parse(num0);
                if(num1 != null)
                    taskStats.num1 = int.Parse(num1);
                else
                {
                    taskStats.num1 = -1;
                    break;
                }
                break;
            
            case ETask.BehaviorGame:
            case ETask.ScoresByBehavior:
                taskStats.statsNum = int.Parse(num1);
                if (num0 != null)
                    taskStats.num1 = int.Parse(num0);
                else
                    taskStats.num1 = -1;
                if (num2 == null)
                {
                    taskStats.num2 = -1;
                    return taskStats;
                }
                taskStats.num2 = int.Parse(num2);
                return taskStats;
            case ETask.Shutout:
            case ETask.RegluarSeason:
            case ETask.SeasonFianl:
                return taskStats;
            default:
                return taskStats;
        }

        if (num2 == null)
        {
            taskStats.num2 = -1;
            return taskStats;
        }
        taskStats.num2 = int.Parse(num2);
        return taskStats;
    }

    // 得到关卡等级的升级条件
    public TaskStats[] GetLevelUp(int level)
    {
        if(level >= GlobeData.MaxLevel)
        {
            return null;
        }
        TaskStats[] conditions = new TaskStats[3];
        conditions[0] = GetTaskStats((ETask)(int.Parse(LevelData[level].upgradeCon1)), LevelData[level].con1Para1,
            LevelData[level].con1Para2, LevelData[level].con1Para3);
        conditions[1] = GetTaskStats((ETask)(int.Parse(LevelData[level].upgradeCon2)), LevelData[level].con2Para1,
            LevelData[level].con2Para2, LevelData[level].con2Para3);
        conditions[2] = GetTaskStats((ETask)(int.Parse(LevelData[level].upgradeCon3)), LevelData[level].con3Para1,
            LevelData[level].con3Para2, LevelData[level].con3Para3);
        return conditions;
    }

    // 得到关卡等级的升级条件中对应的 任务类型 未完成的总任务数
    public int GetTotalNumofLevelUp(int level, int id)
    {
        if (id == 0)
        {
            return GetTotalNumofLevelUp((ETask) (int.Parse(LevelData[level].upgradeCon1)),
                LevelData[level].con1Para1, LevelData[level].con1Para2, LevelData[level].con1Para3);
        }
        else if (id == 1)
        {
            return GetTotalNumofLevelUp((ETask) (int.Parse(LevelData[level].upgradeCon2)),
                LevelData[level].con2Para1, LevelData[level].con2Para2, LevelData[level].con2Para3);
        }
        else
        {
            return GetTotalNumofLevelUp((ETask) (int.Parse(LevelData[level].upgradeCon3)),
                LevelData[level].con3Para1, LevelData[level].con3Para2, LevelData[level].con3Para3);
        }
    }
    // 得到某种类型 任务数
    private int GetTotalNumofLevelUp(ETask task, string num0, string num1, string num2)
    {
        // 每种类型对应的 任务个数
        switch (task)
        {
            case ETask.Behavior:  //打x次棒
            case ETask.Scores: //在生涯中得x分
            case ETask.BehaviorIn2Strike:
            case ETask.BehaviorInFallOut:
            case ETask.StrikeOutInBasesLoaded:
            case ETask.WinGame:
            case ETask.Draft:
                return int.Parse(num0);
            case ETask.BehaviorGame: //一场比赛中完成x次棒
            case ETask.ScoresPerGame:  //在一场比赛中x分
            case ETask.ScoreInChallenge:
            case ETask.PitchesStrikeOut:  //投x球让对手三振下场
            case ETask.HitStreakInChallenge:
            case ETask.Shutout:
            case ETask.RegluarSeason:  //赢得常规赛
            case ETask.SeasonFianl:  //获得赛季总冠军
            case ETask.ShutoutAndScores:
            case ETask.SeasonRank:
            case ETask.CupRound:
                return 1;
            case ETask.ScoresByBehavior:  //在打y次棒中得x分
                return int.Parse(num1);
            default:
                return 1;
        }                   
    }

    public int GetId(int level)
    {
        if(LevelData[level].reward1ID == null)
        {
            return 0;
        }
        return int.Parse(LevelData[level].reward1ID);
    }

    public int GetType(int level)
    {
        return int.Parse(LevelData[level].reward1Type);
    }

    public int GetNum(int level)
    {
        if(LevelData[level].reward1Count == null)
        {
            return 0;
        }
        return int.Parse(LevelData[level].reward1Count);
    }

    public string GetInfo(int level, int num)
    {
        if (num == 1)
        {
            return LevelData[level].upgradeCon1Des;
        }
        if (num == 2)
        {
            return LevelData[level].upgradeCon2Des;
        }
        return LevelData[level].upgradeCon3Des;
    }
}
