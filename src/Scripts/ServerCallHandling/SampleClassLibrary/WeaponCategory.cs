using System.Collections.Generic;

namespace SampleClassLibrary
{
	public class WeaponCategory
	{
		public Dictionary<string, List<WeaponInfo>> weaponList;
	}
}
