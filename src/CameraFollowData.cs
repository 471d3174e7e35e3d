/*
 * Holds camera tuning values in three nested groups and a shake vector, all created by the
 * constructor so none of them starts out null.
 */
using UnityEngine;

public class CameraFollowData {
		public Vector3 Shake;
		public CBack Back;
		public CInside Inside;
		public CTFRacer TFRacer;
		public class CBack{
			/// <summary>
			/// Only the two field-of-view values have a default, 61; every other float starts at
			/// zero.
			/// </summary>
			public float CameraFOV = 61f;
			public float CameraFar;
			public float CameraTilt;
			public float CameraHeight;
			public float CameraStrafe;
		}
		public class CInside{
			public float CameraFOV = 61f;
			public float CameraFar;
		}
		public class CTFRacer{
			public float CameraFar;
			public float CameraTilt;
			public float CameraHeight;
		}
		public CameraFollowData() {
			this.Back = new CBack();
			this.Inside = new CInside();
			this.TFRacer = new CTFRacer();
			this.Shake = new Vector3(0,0,0);
		}
}
