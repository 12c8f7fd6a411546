namespace SampleClassLibrary
{
	public class FinalServerResponse
	{
		public ServerResponse ServerResponse;
	}
}
