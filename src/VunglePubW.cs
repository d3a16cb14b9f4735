/// <summary>
/// Enumerations for ad orientation and gender. VungleGender starts at None=-1, while Gender starts
/// at UNKNOW=0.
/// </summary>
public enum VungleAdOrientation {
	AutoRotate, MatchVideo
}

public enum Gender
{
	UNKNOW,MALE,FEMALE
}

public enum VungleGender {
	None=-1, Male=0, Female=1
}
