// Stand-in for the Rewired input plug-in: players whose buttons and axes the host or a test presses,
// as a device would. GetButtonDown / GetButtonUp hold for the one frame after the press or release.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static class ReInput
	{
		public static readonly PlayerHelper players = new PlayerHelper();

		public sealed class PlayerHelper
		{
			readonly Dictionary<int, Player> list = new Dictionary<int, Player>();
			public Player GetPlayer(int playerId)
			{
				if (!list.TryGetValue(playerId, out Player p)) list[playerId] = p = new Player();
				return p;
			}
		}
	}

	public class Player
	{
		readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal Player()
		{
			Engine.FrameEnded += () => { down.Clear(); up.Clear(); };
			Engine.Resetting += ReleaseAll;
		}

		public bool GetButton(string actionName) { return held.Contains(actionName); }
		public bool GetButtonDown(string actionName) { return down.Contains(actionName); }
		public bool GetButtonUp(string actionName) { return up.Contains(actionName); }
		public float GetAxis(string actionName) { return axes.TryGetValue(actionName, out float v) ? v : 0f; }

		/// <summary>Host side: presses an action (held until Release; Down for the next frame).</summary>
		public void Press(string actionName) { if (held.Add(actionName)) down.Add(actionName); }
		/// <summary>Host side: releases an action (Up for the next frame).</summary>
		public void Release(string actionName) { if (held.Remove(actionName)) up.Add(actionName); }
		/// <summary>Host side: sets an axis (a stick, the wheel or a key pair); 0 releases it. As in Rewired, an axis
		/// action is also a button, held while it is off zero.</summary>
		public void SetAxis(string actionName, float value)
		{
			bool was = GetAxis(actionName) != 0;
			axes[actionName] = value;
			if (value != 0 && !was) Press(actionName);
			else if (value == 0 && was) Release(actionName);
		}
		/// <summary>Host side: lets go of everything.</summary>
		public void ReleaseAll() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); }
	}

	public interface IControllerTemplate { }

	public interface IControllerTemplateAxis { }
}
