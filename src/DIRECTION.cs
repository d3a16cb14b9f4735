/// <summary>
/// Eight compass directions plus MIDDLE, with NOT_SET as zero, the default value.
/// </summary>
public enum DIRECTION{
	NOT_SET=0,UP = 1,DOWN = 2,LEFT = 3,RIGHT  = 4,UP_LEFT=5,UP_RIGHT = 6 ,DOWN_LEFT = 7,DOWN_RIGHT = 8,MIDDLE = 9
}
