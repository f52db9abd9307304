/// <summary>
/// The state-machine demo's cook. She starts in Cook_State; each Update is one step of cooking
/// until the meal is done, then she tells the man (entity 0) and rests.
/// </summary>
public class Women
{
	public static Rest_State Rest_State = new Rest_State();

	/// <summary>
	/// Cooking steps a meal takes.
	/// </summary>
	public int cookTime = 3;

	private int id;
	private int cooked;
	private StateMachine<Women> stateMachine;

	public Women(int id)
	{
		this.id = id;
		stateMachine = new StateMachine<Women>(this);
		stateMachine.ChangeState(new Cook_State());
	}

	public void Update()
	{
		stateMachine.Update();
	}

	public void Cook()
	{
		cooked++;
	}

	public bool IsCookOver()
	{
		return cooked >= cookTime;
	}

	public void resetCook()
	{
		cooked = 0;
	}

	public int getId()
	{
		return id;
	}

	public StateMachine<Women> getStateMachine()
	{
		return stateMachine;
	}
}
