using System.Collections.Generic;

namespace SampleClassLibrary
{
	public class ResponseStatus
	{
		public Dictionary<int, string> info;
	}
}
