namespace SampleClassLibrary
{
	public class LeaderBoard
	{
	}
}
