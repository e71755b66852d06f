/// <summary>
/// Ids of the game texts in GameText. Id 6 is the word RankObject puts before an animal's name.
/// </summary>
public static class ETEXT
{
	public const int RANKS_TITLE = 1;
	public const int EGG_TITLE = 2;
	public const int EGG_TEXT = 3;
	public const int EGG_NUMBER = 4;
	public const int EGG_TEXT_2 = 5;
}
