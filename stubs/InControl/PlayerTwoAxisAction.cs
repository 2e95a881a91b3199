// Replacement for the InControl input plug-in (not its code): a two-axis action made of four one-way actions.
using UnityEngine;

namespace InControl {
	public class PlayerTwoAxisAction {
		readonly PlayerAction negativeX, positiveX, negativeY, positiveY;

		/// <summary>
		/// In this stub Sensitivity is fixed at 1 and cannot be set, unlike InControl, where it can
		/// be assigned.
		/// </summary>
		public float Sensitivity { get; } = 1;
		public float StateThreshold { get; }

		internal PlayerTwoAxisAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY) {
			this.negativeX = negativeX;
			this.positiveX = positiveX;
			this.negativeY = negativeY;
			this.positiveY = positiveY;
		}

		public float X { get { return positiveX.Value - negativeX.Value; } }
		public float Y { get { return positiveY.Value - negativeY.Value; } }
		public Vector2 Vector { get { return new Vector2(X, Y); } }
		public Vector2 Value { get { return Vector; } }
		internal Vector2 LastVector { get { return new Vector2(positiveX.LastValue - negativeX.LastValue, positiveY.LastValue - negativeY.LastValue); } }
	}
}
