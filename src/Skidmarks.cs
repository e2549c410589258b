/*
 * Builds one mesh of skid-mark strips from sections kept in a fixed ring buffer. A markSection
 * holds one point of a strip: its centre, left and right edges, normal, tangent, intensity, and
 * the running number of the section before it, or -1 when it starts a strip. AddSkidMark writes a
 * section into slot numMarks modulo maxMarks and returns its running number, which the caller
 * passes back as lastIndex to join the next section. LateUpdate rebuilds the whole mesh only after
 * something was added. It turns each linked pair of sections into a quad whose alpha fades as the
 * link grows older.
 */
using System;
using UnityEngine;
[Serializable]
public class markSection
{	
	public Vector3 pos =Vector3.zero;
	public Vector3 normal =Vector3.zero;
	public Vector4 tangent =Vector4.zero;
	public Vector3 posl =Vector3.zero;
	public Vector3 posr =Vector3.zero;
	public float intensity;
	/// <summary>
	/// This is a running number, not a slot. It is reduced modulo maxMarks to find the slot.
	/// </summary>
	public int lastIndex;
}

[Serializable]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]

public class Skidmarks : MonoBehaviour
{	public int maxMarks = 1024;
	public float groundOffset =  0.02f;
	public float minDistance =  0.1f;
	
	
	int indexShift;
	/// <summary>
	/// numMarks counts every section ever added and keeps growing past maxMarks.
	/// </summary>
	int numMarks;
	

	markSection[] skidmarks ;
	
	bool updated ;
	
	
	public virtual void  Awake (){
		
		
		// The buffer is sized once from maxMarks, so changing maxMarks after Awake does not resize
		// it.
		skidmarks = new markSection[maxMarks];
		
		for (int i = 0; i < maxMarks; i++) {
			skidmarks [i] = new markSection ();
		}
		
		MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		
		if (filter.mesh == null) {
			filter.mesh = new Mesh();
		}	
		
		
	}
	
	public virtual int  AddSkidMark ( Vector3 pos ,   Vector3 normal ,   float intensity ,   float width ,   int lastIndex  ){
		
		if (intensity > 1)
			intensity = 1;
		// A negative intensity adds nothing and returns -1, which starts a new strip if passed
		// back. Values above 1 are capped at 1.
		if (intensity < 0){
			
			return -1;
		}
		
		// Once maxMarks sections exist, the oldest slot is overwritten. Example: with 1024 slots,
		// running number 1030 lands in slot 6.
		markSection curr = skidmarks[numMarks%maxMarks];
		curr.pos = pos + normal * groundOffset;
		curr.normal = normal;
		curr.intensity = intensity;
		curr.lastIndex = lastIndex;
		
		if (lastIndex != -1) {  
			markSection last = skidmarks[lastIndex % maxMarks];
			
			Vector3 dir = (curr.pos - last.pos);
			
			// The sideways direction is perpendicular to both the travel and the surface normal.
			// If the new point equals the last one, dir is zero, so xdir is zero and both edges
			// sit on the centre.
			Vector3 xdir = Vector3.Cross(dir, normal).normalized;
			
			curr.posl = curr.pos + xdir * width * 0.5f;
			curr.posr = curr.pos - xdir * width * 0.5f;
			
			
			
			curr.tangent = new Vector4(xdir.x, xdir.y, xdir.z, 1);
			
			// The first section of a strip has no earlier direction, so it takes this one's tangent
			// and sideways direction for its edges.
			if (last.lastIndex == -1) {
				
				last.tangent = curr.tangent;
				last.posl = last.pos + xdir * width * 0.5f;
				last.posr = last.pos - xdir * width * 0.5f;
			}
			
			
			
		}
		
		numMarks++;
		
		updated = true;
		
		// Returns the running number, not the slot index.
		return numMarks - 1;
	}

	
	public virtual void  LateUpdate (){
		// no changes
		if (updated == false) return;
		
		updated = false;
		MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		
		Mesh mesh = filter.mesh;
		
		mesh.Clear ();
		
		int quads = 0;
		
		// This first pass only counts quads, so the arrays can be sized exactly. A slot counts
		// when its predecessor's running number is above numMarks - maxMarks. The second loop must
		// use the same test, or the arrays will not fit.
		for (int i = 0; i < numMarks && i < maxMarks; i++) if (skidmarks[i].lastIndex != -1 && skidmarks[i].lastIndex > numMarks - maxMarks) quads++;
		
		Vector3[] vertices = new Vector3[quads * 4]; 
		Vector3[] normals = new Vector3[quads * 4]; 
		Vector4[] tangents = new Vector4[quads * 4]; 
		Color[] colors = new Color[quads * 4]; 
		Vector2[] uvs = new Vector2[quads * 4]; 
		int[] tris = new int[quads * 6];

		quads = 0;

		for (int i = 0; i < numMarks && i < maxMarks; i++) if (skidmarks[i].lastIndex != -1 && skidmarks[i].lastIndex > numMarks - maxMarks) {
			
			markSection curr = skidmarks[i];
			markSection last = skidmarks[curr.lastIndex % maxMarks];
		
			vertices[quads * 4 + 0] = last.posl;
			vertices[quads * 4 + 1] = last.posr;
			vertices[quads * 4 + 2] = curr.posl;
			vertices[quads * 4 + 3] = curr.posr;
			
			normals[quads * 4 + 0] = last.normal;
			normals[quads * 4 + 1] = last.normal;
			normals[quads * 4 + 2] = curr.normal;
			normals[quads * 4 + 3] = curr.normal;
			
			tangents[quads * 4 + 0] = last.tangent;
			tangents[quads * 4 + 1] = last.tangent;
			tangents[quads * 4 + 2] = curr.tangent;
			tangents[quads * 4 + 3] = curr.tangent;
			
			// Fade rises from 0 at numMarks - maxMarks to 1 at half a buffer back, and is clamped.
			// Example: with maxMarks 1024 and numMarks 2000, lastIndex 976 gives 0, 1232 gives
			// 0.5, and 1488 or newer gives 1.
			float fade = Mathf.InverseLerp(numMarks - maxMarks, numMarks - maxMarks / 2, curr.lastIndex);
			
			// Every vertex colour is black; only the alpha, intensity times fade, varies.
			colors[quads * 4 + 0] = new Color(0, 0, 0, last.intensity*fade);
			colors[quads * 4 + 1] = new Color(0, 0, 0, last.intensity*fade);
			colors[quads * 4 + 2] = new Color(0, 0, 0, curr.intensity*fade);
			colors[quads * 4 + 3] = new Color(0, 0, 0, curr.intensity*fade);
			
			uvs[quads * 4 + 0] = new Vector2(0, 0);
			uvs[quads * 4 + 1] = new Vector2(1, 0);
			uvs[quads * 4 + 2] = new Vector2(0, 1);
			uvs[quads * 4 + 3] = new Vector2(1, 1);
			
			
			// Indices 0-2-1 and 2-3-1 split the quad into two triangles. The write order sets
			// their winding, which decides which side is front-facing.
			tris[quads * 6 + 0] = quads * 4 + 0;
			tris[quads * 6 + 2] = quads * 4 + 1;
			tris[quads * 6 + 1] = quads * 4 + 2;
			
			tris[quads * 6 + 3] = quads * 4 + 2;
			tris[quads * 6 + 5] = quads * 4 + 1;
			tris[quads * 6 + 4] = quads * 4 + 3;
			
			quads++;
		
		}
		
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.tangents = tangents;
		mesh.triangles = tris;
		mesh.colors = colors;
		mesh.uv = uvs;
		
	}
	
	
	public virtual void Main (){}
	
}
