namespace SampleClassLibrary
{
	public class AppInfo
	{
	}
}
