// Stand-in for the Vectrosity line renderer, not rebuilt here: it keeps each line's points for the host to list and draws nothing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }

	public enum Joins { Weld }

	public class VectorLine
	{
		static readonly List<VectorLine> lines = new List<VectorLine>();

		/// <summary>Each line lives in a scene object of its name, so a scene load ends it.</summary>
		readonly GameObject vectorObject;
		bool drawn;

		public string name;
		public Vector3[] points;
		public Joins joins;
		public bool active = true;

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width, LineType lineType)
			: this(name, points, material, width, lineType)
		{
		}

		public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType)
		{
			this.name = name;
			this.points = points;
			vectorObject = new GameObject(name);
			lines.Add(this);
		}

		public void Draw() { drawn = true; }

		/// <summary>The lines drawn and shown in the scene, for the host.</summary>
		public static VectorLine[] Drawn
		{
			get
			{
				lines.RemoveAll(l => !l.vectorObject);
				return lines.Where(l => l.drawn && l.active).ToArray();
			}
		}

		/// <summary>The stand-in has no camera of its own: lines are seen by the main camera.</summary>
		public static Camera SetCamera() { return Camera.main; }
		public static Camera SetCamera(CameraClearFlags clearFlags) { return Camera.main; }
		public static void SetVectorCamDepth(int depth) { }

		public static void Destroy(ref VectorLine line)
		{
			if (line != null)
			{
				Object.Destroy(line.vectorObject);
				line = null;
			}
		}
	}
}
