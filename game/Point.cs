/*
 * Stores a path node's type and two flattened unit directions. SetFirstNodeDir points from the
 * given position toward this node, and SetSecondNodeDir points from this node toward it. Both drop
 * z before normalizing.
 */
using UnityEngine;


public class Point : MonoBehaviour {
	
	#region Type Declarations
	public enum NodeType {
		Straight,Corner
	}			
	#endregion
	
	#region Fields
	[SerializeField]
	private NodeType nodeType;
	[SerializeField]
	private Vector3 firstDir;
	[SerializeField]
	private Vector3 secondDir;

	#endregion

	#region Properties
	public NodeType Node {
		get { return nodeType; }
		set { nodeType=value; }
	}
	public Vector3 FirstDir {
		get { return firstDir; }
		set { firstDir=value; }
	}
	public Vector3 SecondDir {
		get { return secondDir; }
		set { secondDir=value; }
	}
	#endregion

	#region Methods
	public void SetFirstNodeDir(Vector3 pos) {
		// For example, with the node at the origin and pos (3,4,5), dir becomes (-3,-4,0) and
		// normalizes to (-0.6,-0.8,0).
		var dir=this.transform.position-pos;
		dir.z=0;
		this.firstDir=dir.normalized;
	}
	public void SetSecondNodeDir(Vector3 pos) {
		// The sign is the reverse of SetFirstNodeDir, so this direction leads away from the node
		// toward pos.
		var dir=-this.transform.position+pos;
		dir.z=0;
		this.secondDir=dir.normalized;
	}
	#endregion
	
}
