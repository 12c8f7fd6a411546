using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the game: the engine reset, the game's static state back to
// its initial values, the example's scenes registered.
public abstract class GameTest
{
	static Type[] types = typeof(Constants).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition).ToArray();
	static List<Type> order = types.Where(t => t.TypeInitializer != null).ToList();

	protected GameTest()
	{
		EngineHost.Reset();
		// a static constructor runs only once per process, so its body is called again directly;
		// one that needs another type's state is moved after the rest and the round is run again
		for (int round = 0; round < 2; round++)
		{
			foreach (Type t in types)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			List<Type> failed = new List<Type>();
			foreach (Type t in order)
			{
				DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, t, true);
				ILGenerator il = init.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				try { init.Invoke(null, null); }
				catch (TargetInvocationException) { failed.Add(t); }
			}
			if (failed.Count == 0)
				break;
			order = order.Except(failed).Concat(failed).ToList();
		}
		Scenes.RegisterAll();
	}
}
