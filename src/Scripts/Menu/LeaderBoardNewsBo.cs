public class LeaderBoardNewsBo
{
	public string newsTitle;
	public string news;
	public int newscategory;
	public int itemid;
	public int gold;
	public int cash;
}
