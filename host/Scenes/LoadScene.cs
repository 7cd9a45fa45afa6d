using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>The first scene: MainManager (it makes the managers) and LoadToTitle (it moves on to the saved scene).</summary>
		public static void Build_Load()
		{
			Kit.Obj("MainManager", null, typeof(MainManager));
			Kit.Obj("LoadToTitle", null, typeof(LoadToTitle));
		}
	}
}
