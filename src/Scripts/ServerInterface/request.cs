using System.Collections.Generic;

public class request
{
	public Dictionary<string, object> call_params = new Dictionary<string, object>();
}
