/// <summary>
/// How likely combinType is to be the next held item, once the round has reached minRoundStepNum.
/// </summary>
[System.Serializable]
public class MetaCombineItemChoiceWeight
{
	public string combinType;
	public int minRoundStepNum;
	public int weight;
}
