/// <summary>
/// One level-up or daily task: its kind and parameters. statsNum is the target; num1 and num2 are
/// the further parameters, -1 when absent.
/// </summary>
public class TaskStats
{
	public ETask task;
	public int statsNum;
	public int num1;
	public int num2;
}
