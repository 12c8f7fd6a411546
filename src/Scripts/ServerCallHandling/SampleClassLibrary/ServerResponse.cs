using System.Collections.Generic;

namespace SampleClassLibrary
{
	public class ServerResponse
	{
		public Dictionary<string, string> Response;
	}
}
