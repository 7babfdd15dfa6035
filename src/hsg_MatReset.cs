using UnityEngine;


//道教FieldのMatColorリセットスクリプト。
public class hsg_MatReset : MonoBehaviour
{
	// Start is called before the first frame update
	void Start () {
	}
	/// <summary>
	/// Resets the shared material of child 0 to opaque grey when this object goes away.
	/// </summary>
	void OnDestroy(){
		GameObject obj = this.gameObject.transform.GetChild(0).gameObject;
		Renderer rend = obj.GetComponent<Renderer>();
		
		rend.sharedMaterial.SetColor("_Color", new Color(0.59f,0.59f,0.59f,1) );
	}
}
