/*
 * Builds nine static line meshes once in Start and draws them again every frame with
 * Graphics.DrawMesh, forming a rectangular tunnel of lines (x from -8 to 8, y from -5 to 5)
 * running along +z, plus mirrored copies of the grid beyond its edges. AddLongLine and
 * AddCrossLine each append one four-vertex quad to shared list buffers. LoadMesh copies those
 * buffers into a mesh and then clears them, so each batch of Add calls must be followed by exactly
 * one LoadMesh before the next batch starts. SetLevelMode chooses which groups are drawn, and
 * SetColor tints the materials they use.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallController : MonoBehaviour {

	// meshes for lines
	Mesh longLinesClose;
	Mesh longLinesFar;
	Mesh longLinesReflectClose;
	Mesh longLinesReflectFar;
	Mesh crossLinesClose;
	Mesh crossLinesMid;
	Mesh crossLinesReflectClose;
	Mesh crossLinesReflectMid;
	Mesh cornerLines;

	// vertex buffer
	List<Vector3> vPos = new List<Vector3>();
	/// <summary>
	/// vPos, vCol and vUV each get four entries per quad and ind gets six, so the lists stay
	/// parallel as long as every quad goes through AddDefaultVertData.
	/// </summary>
	List<Color> vCol = new List<Color>();
	List<Vector2> vUV = new List<Vector2>();
	List<int> ind = new List<int>();
	/// <summary>
	/// Number of vertices already queued for the current mesh. AddDefaultIndices offsets each quad
	/// by it, and ClearBuffers resets it to 0, so every mesh's triangles index from its own first
	/// vertex.
	/// </summary>
	int vertexCount = 0;

	// materials
	public Material matLineThinClose;
	public Material matLineThinFar;
	public Material matLineCornerClose;
	public Material matLineCross;
	public Material matLineThinCloseReflect;
	public Material matLineThinFarReflect;
	public Material matLineCrossReflect;

	public Camera gameCamera;

	LeagueType activeLeague;
	/// <summary>
	/// Both flags start true, so every group is drawn until SetLevelMode is called.
	/// </summary>
	bool longLinesOn = true;
	bool crossLinesOn = true;

	// Use this for initialization
	void Start () {
		// Start runs before the first Update, so the meshes exist before Update first draws them.
		SetInitialVertexValues();
	}
	
	// Update is called once per frame
	void Update () {
		// draw lines
		if (longLinesOn) {
			// Graphics.DrawMesh queues a mesh for the current frame only, so every group has to be
			// submitted again on each Update. The identity transform makes the vertex coordinates
			// world coordinates, on layer 0.
			Graphics.DrawMesh(longLinesClose, Vector3.zero, Quaternion.identity, matLineThinClose, 0);
			Graphics.DrawMesh(longLinesFar, Vector3.zero, Quaternion.identity, matLineThinFar, 0);
			Graphics.DrawMesh(longLinesReflectClose, Vector3.zero, Quaternion.identity, matLineThinCloseReflect, 0);
			Graphics.DrawMesh(longLinesReflectFar, Vector3.zero, Quaternion.identity, matLineThinFarReflect, 0);
		}
		if (crossLinesOn) {
			Graphics.DrawMesh(crossLinesClose, Vector3.zero, Quaternion.identity, matLineCross, 0);
			Graphics.DrawMesh(crossLinesMid, Vector3.zero, Quaternion.identity, matLineCross, 0);
			Graphics.DrawMesh(crossLinesReflectClose, Vector3.zero, Quaternion.identity, matLineCrossReflect, 0);
			Graphics.DrawMesh(crossLinesReflectMid, Vector3.zero, Quaternion.identity, matLineCrossReflect, 0);
		}
		// Corner lines ignore both flags and are drawn in every league mode.
		Graphics.DrawMesh(cornerLines, Vector3.zero, Quaternion.identity, matLineCornerClose, 0);
	}
	
	void SetInitialVertexValues() {
		longLinesClose = new Mesh();
		longLinesFar = new Mesh();
		longLinesReflectClose = new Mesh();
		longLinesReflectFar = new Mesh();
		crossLinesClose = new Mesh();
		crossLinesMid = new Mesh();
		crossLinesReflectClose = new Mesh();
		crossLinesReflectMid = new Mesh();
		cornerLines = new Mesh();

		float lineWidth = 0.1f;
		// long lines close
		for (int index=0; index<7; index++) 
			AddLongLine(-6f+index*2, -5, lineWidth, 0, 0f, 30f);
		for (int index=0; index<7; index++) 
			AddLongLine(-6f+index*2, 5, lineWidth, 0f, 0f, 30f);
		// Side loops pass width 0 and height lineWidth so the strip lies in the x = ±8 plane;
		// index 0..3 gives y = -3, -1, 1, 3.
		for (int index=0; index<4; index++) 
			AddLongLine(-8f, -3f+index*2, 0, lineWidth, 0f, 30f);
		for (int index=0; index<4; index++) 
			AddLongLine(8f, -3f+index*2, 0, lineWidth, 0f, 30f);
		LoadMesh(longLinesClose);

		// The far segments continue the same grid from z = 30 to z = 400, with half-width 0.4,
		// four times the close width.
		lineWidth = 0.4f;
		// long lines far
		for (int index=0; index<7; index++) 
			AddLongLine(-6f+index*2, -5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<7; index++) 
			AddLongLine(-6f+index*2, 5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<4; index++) 
			AddLongLine(-8f, -3f+index*2, 0, lineWidth, 30f, 400f);
		for (int index=0; index<4; index++) 
			AddLongLine(8f, -3f+index*2, 0, lineWidth, 30f, 400f);
		LoadMesh(longLinesFar);
		
		// These place mirrored grid copies outside the rectangle. Top and bottom loops run x =
		// -22, -20, ..., -10 and 22, 20, ..., 10, beyond the x = ±8 sides. Side loops run y = -13,
		// -11, -9, -7 and 13, 11, 9, 7, beyond y = ±5.
		float reflectOffset = 16f;
		float reflectExtent = 22f;

		lineWidth = 0.1f;

		// long reflect lines close
		for (int index=0; index<7; index++)
			AddLongLine(-reflectExtent+index*2, -5, lineWidth, 0, 0f, 30f);
		for (int index=0; index<7; index++)
			AddLongLine(reflectExtent-index*2, -5, lineWidth, 0f, 0f, 30f);
		for (int index=0; index<7; index++)
			AddLongLine(-reflectExtent+index*2, 5, lineWidth, 0f, 0f, 30f);
		for (int index=0; index<7; index++)
			AddLongLine(reflectExtent-index*2, 5, lineWidth, 0f, 0f, 30f);
		for (int index=0; index<4; index++)
			AddLongLine(-8f, -(reflectOffset-3f)+index*2, 0, lineWidth, 0f, 30f);
		for (int index=0; index<4; index++)
			AddLongLine(-8f, (reflectOffset-3f)-index*2, 0, lineWidth, 0f, 30f);
		for (int index=0; index<4; index++)
			AddLongLine(8f, -(reflectOffset-3f)+index*2, 0, lineWidth, 0f, 30f);
		for (int index=0; index<4; index++)
			AddLongLine(8f, (reflectOffset-3f)-index*2, 0, lineWidth, 0f, 30f);
		// Each reflect long-line mesh holds four loops of 7 quads and four of 4: 44 quads, 176
		// vertices.
		LoadMesh(longLinesReflectClose);

		lineWidth = 0.4f;

		// long reflect lines far
		for (int index=0; index<7; index++)
			AddLongLine(-reflectExtent+index*2, -5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<7; index++)
			AddLongLine(reflectExtent-index*2, -5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<7; index++)
			AddLongLine(-reflectExtent+index*2, 5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<7; index++)
			AddLongLine(reflectExtent-index*2, 5, lineWidth, 0f, 30f, 400f);
		for (int index=0; index<4; index++)
			AddLongLine(-8f, -(reflectOffset-3f)+index*2, 0, lineWidth, 30f, 400f);
		for (int index=0; index<4; index++)
			AddLongLine(-8f, (reflectOffset-3f)-index*2, 0, lineWidth, 30f, 400f);
		for (int index=0; index<4; index++)
			AddLongLine(8f, -(reflectOffset-3f)+index*2, 0, lineWidth, 30f, 400f);
		for (int index=0; index<4; index++)
			AddLongLine(8f, (reflectOffset-3f)-index*2, 0, lineWidth, 30f, 400f);
		LoadMesh(longLinesReflectFar);

		lineWidth = 0.4f;

		// Cross lines are rings around the rectangle at fixed z. lineWidth is passed as
		// AddCrossLine's depth, so each ring is 0.8 units thick in z.
		float depth = 20f;
		// close cross lines
		for (int index=0; index<9; index++) {
			// The nine close rings sit at z = 1, 3, ..., 17.
			int z = index*2+1;
			// The four segments trace the rectangle's edges in turn: top, left side, bottom, right
			// side.
			AddCrossLine(8f, 5f, -8f, 5f, lineWidth, z);
			AddCrossLine(-8f, 5f, -8f, -5f, lineWidth, z);
			AddCrossLine(-8f, -5f, 8f, -5f, lineWidth, z);
			AddCrossLine(8f, -5f, 8f, 5f, lineWidth, z);
		}
		LoadMesh(crossLinesClose);

		// mid cross lines
		for (int index=0; index<5; index++) {
			// With depth 20 this gives z = 19, 21, 23, 25, 27.
			float z = index*2+depth-1;
			AddCrossLine(8f, 5f, -8f, 5f, lineWidth, z);
			AddCrossLine(-8f, 5f, -8f, -5f, lineWidth, z);
			AddCrossLine(-8f, -5f, 8f, -5f, lineWidth, z);
			AddCrossLine(8f, -5f, 8f, 5f, lineWidth, z);
		}
		LoadMesh(crossLinesMid);

		// close cross lines reflected
		for (int index=0; index<9; index++) {
			int z = index*2+1;
			// Reflected rings extend the outline outward. The first four segments run along y = ±5
			// from x = ±8 out to x = ±24 (8 + 16); the last four run along x = ±8 from y = ±5 out
			// to y = ±15.
			AddCrossLine(8f+reflectOffset, 5f, 8f, 5f, lineWidth, z);
			AddCrossLine(-8f-reflectOffset, 5f, -8f, 5f, lineWidth, z);
			AddCrossLine(8f+reflectOffset, -5f, 8f, -5f, lineWidth, z);
			AddCrossLine(-8f-reflectOffset, -5f, -8f, -5f, lineWidth, z);
			AddCrossLine(8f, 15f, 8f, 5f, lineWidth, z);
			AddCrossLine(-8f, 15f, -8f, 5f, lineWidth, z);
			AddCrossLine(8f, -15f, 8f, -5f, lineWidth, z);
			AddCrossLine(-8f, -15f, -8f, -5f, lineWidth, z);
		}
		LoadMesh(crossLinesReflectClose);

		// mid cross lines reflect
		for (int index=0; index<5; index++) {
			float z = index*2+depth-1;
			AddCrossLine(8f+reflectOffset, 5f, 8f, 5f, lineWidth, z);
			AddCrossLine(-8f-reflectOffset, 5f, -8f, 5f, lineWidth, z);
			AddCrossLine(8f+reflectOffset, -5f, 8f, -5f, lineWidth, z);
			AddCrossLine(-8f-reflectOffset, -5f, -8f, -5f, lineWidth, z);
			AddCrossLine(8f, 15f, 8f, 5f, lineWidth, z);
			AddCrossLine(-8f, 15f, -8f, 5f, lineWidth, z);
			AddCrossLine(8f, -15f, 8f, -5f, lineWidth, z);
			AddCrossLine(-8f, -15f, -8f, -5f, lineWidth, z);
		}
		LoadMesh(crossLinesReflectMid);

		lineWidth = 0.8f;
		float depthFar = 400f;

		// corner lines
		AddLongLine(8f, 5f, lineWidth, 0f, 0f, depthFar);
		// Each corner gets two strips through the same point for the full depth 0..400. One has
		// width and zero height, lying in the y plane; the other has zero width and height, lying
		// in the x plane. The two cross at the corner.
		AddLongLine(8f, 5f, 0, lineWidth, 0f, depthFar);
		AddLongLine(-8f, 5f, lineWidth, 0f, 0f, depthFar);
		AddLongLine(-8f, 5f, 0, lineWidth, 0f, depthFar);
		AddLongLine(8f, -5f, lineWidth, 0f, 0f, depthFar);
		AddLongLine(8f, -5f, 0, lineWidth, 0f, depthFar);
		AddLongLine(-8f, -5f, lineWidth, 0f, 0f, depthFar);
		AddLongLine(-8f, -5f, 0, lineWidth, 0f, depthFar);
		LoadMesh(cornerLines);
	}

	/// <summary>
	/// Appends one quad from (x-width, y-height) to (x+width, y+height), stretched along z from
	/// zNear to zFar. For example, (-6, -5, 0.1, 0, 0, 30) gives (-6.1,-5,0), (-6.1,-5,30),
	/// (-5.9,-5,0), (-5.9,-5,30). This vertex order is what AddDefaultIndices and AddDefaultVertUV
	/// assume.
	/// </summary>
	void AddLongLine(float x, float y, float width, float height, float zNear, float zFar) {
		vPos.Add(new Vector3(x - width, y - height, zNear));
		vPos.Add(new Vector3(x - width, y - height, zFar));
		vPos.Add(new Vector3(x + width, y + height, zNear));
		vPos.Add(new Vector3(x + width, y + height, zFar));
		AddDefaultVertData();
	}

	/// <summary>
	/// Appends one quad joining (x1,y1) and (x2,y2), spanning z-depth to z+depth. Vertices 0 and 1
	/// are the segment's ends on the near edge and 2 and 3 on the far edge, matching AddLongLine's
	/// ordering pattern.
	/// </summary>
	void AddCrossLine(float x1, float y1, float x2, float y2, float depth, float z) {
		vPos.Add(new Vector3(x1, y1, z - depth));
		vPos.Add(new Vector3(x2, y2, z - depth));
		vPos.Add(new Vector3(x1, y1, z + depth));
		vPos.Add(new Vector3(x2, y2, z + depth));
		AddDefaultVertData();
	}

	/// <summary>
	/// Must follow exactly four vPos additions, because AddDefaultIndices advances vertexCount by 4
	/// no matter what vPos holds.
	/// </summary>
	void AddDefaultVertData() {
		AddDefaultVertColor();
		AddDefaultVertUV();
		AddDefaultIndices();
	}

	void AddDefaultVertColor() {
		Color c = Color.white;
		vCol.Add(c);
		vCol.Add(c);
		vCol.Add(c);
		vCol.Add(c);
	}

	void AddDefaultVertUV() {
		// u runs 0 to 1 along the line's length (near to far for long lines, point 1 to point 2
		// for cross lines), and v runs across its width.
		vUV.Add(new Vector2(0, 0));
		vUV.Add(new Vector2(1, 0));
		vUV.Add(new Vector2(0, 1));
		vUV.Add(new Vector2(1, 1));
	}

	void AddDefaultIndices() {
		// The two triangles (2,1,0) and (3,1,2) share the 1–2 diagonal. For the second quad in a
		// mesh vertexCount is 4, giving 6,5,4 and 7,5,6.
		ind.Add(vertexCount + 2); // 2
		ind.Add(vertexCount + 1); // 1
		ind.Add(vertexCount); // 0
		ind.Add(vertexCount + 3); //3
		ind.Add(vertexCount + 1); // 1
		ind.Add(vertexCount + 2); // 2
		vertexCount += 4;
	}

	// CLEAR POSITION, COLOR, UV BUFFERS
	void ClearBuffers() {
		vPos.Clear();
		vCol.Clear();
		vUV.Clear();
		ind.Clear();
		vertexCount = 0;
	}

	// CREATE THE MESH AND CLEAR VERTEX BUFFER
	void LoadMesh(Mesh m) {
		// Vertices are assigned before triangles because Unity checks triangle indices against the
		// current vertex count. The colors and uv arrays must match the vertex count, which the
		// four-per-quad rule keeps true.
		m.vertices = vPos.ToArray();
		m.colors = vCol.ToArray();
		m.uv = vUV.ToArray();
		m.triangles = ind.ToArray();
		// Clearing here lets the next batch of Add calls start a new mesh from index 0.
		ClearBuffers();
	}

	// SET WALL COLOR
	public void SetColor(Color col) {
		// Corner lines get col unchanged, while every other material gets the result of
		// swatch.darken(col, 0.7f). The change is made on the assigned Material objects, so it
		// shows on the next draws and on anything else using those materials.
		Color c = swatch.darken(col, 0.7f);
		matLineThinClose.SetColor("_Color", c);
		matLineThinFar.SetColor("_Color", c);
		matLineCornerClose.SetColor("_Color", col);
		matLineCross.SetColor("_Color", c);
		matLineThinCloseReflect.SetColor("_Color", c);
		matLineThinFarReflect.SetColor("_Color", c);
		matLineCrossReflect.SetColor("_Color", c);
	}

	// SET WALL LINE TYPE BASED ON LEVEL MODE
	public void SetLevelMode(LeagueType league) {
		activeLeague = league;
		// Sector and Galactic both hide the long and cross lines, leaving only the corners. A
		// league value not listed here leaves both flags as they were.
		switch (league) {
		case LeagueType.Minor:
			longLinesOn = true;
			crossLinesOn = true;
			break;
		case LeagueType.Major:
			longLinesOn = false;
			crossLinesOn = true;
			break;
		case LeagueType.Global:
			longLinesOn = true;
			crossLinesOn = false;
			break;
		case LeagueType.Sector:
			longLinesOn = false;
			crossLinesOn = false;
			break;
		case LeagueType.Galactic:
			longLinesOn = false;
			crossLinesOn = false;
			break;
		}
	}

}
