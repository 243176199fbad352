/*
 * Fills a grid of copies of BuildingObject when Build is run from the inspector context menu. It
 * steps through x, then y, then z, spacing copies by the object's world scale plus the chosen
 * distance on each axis.
 */
using UnityEngine;

//FasterBuilder
//You can use it to build something easily

//运行Build API 


[ExecuteInEditMode]
[SelectionBase]
[AddComponentMenu("DL Supporter/SoftFares/ModelBuilder")]
public class FasterBuilder : MonoBehaviour
{
    //Finally Build Object
    public GameObject BuildingObject;


    //Set Keyboard For Changing Build Coordinates
    public KeyCode Up = KeyCode.UpArrow;
    public KeyCode Down = KeyCode.DownArrow;
    public KeyCode Left = KeyCode.LeftArrow;
    public KeyCode Right = KeyCode.RightArrow;

    public KeyCode Front = KeyCode.R;
    public KeyCode Behind = KeyCode.F;

    //Builing Need Values:Distance and Dimensions
    public float Xdistance;
    public float Ydistance;
    public float Zdistance;

    public Dimensions dimensions;

    Vector3 Changed;
    float Ty;
    float Tz;

    void Start () {
	
	}
	
	void Update () {
		
	}

    [ContextMenu("Build Mutiply With Dimensions")]
    public void Build()
    {
        // The first copy lands exactly on BuildingObject's own position, overlapping the original.
        Changed = BuildingObject.transform.position;
        for (int x = 0; x < dimensions.x; x++)
        {
            Ty = Changed.y;
            for (int y = 0; y < dimensions.y; y++)
            {
                Tz = Changed.z;
                for (int z = 0; z < dimensions.z; z++)
                {
                    Instantiate(BuildingObject, Changed, BuildingObject.transform.rotation);
                    // Example: scale z of 1 and Zdistance 0.5 put a row of three at z 0, 1.5 and
                    // 3.
                    Changed = Changed + new Vector3(0, 0, BuildingObject.transform.lossyScale.z + Zdistance);
                }
                Changed = Changed + new Vector3(0, BuildingObject.transform.lossyScale.y + Ydistance, 0);
                // Resetting z after each row and y after each layer makes every row and layer
                // start from the same corner; a dimension of zero builds nothing.
                Changed.z = Tz;
            }
            Changed = Changed + new Vector3(BuildingObject.transform.lossyScale.x + Xdistance, 0, 0);
            Changed.y = Ty;
        }
    }

}//End

[System.Serializable]
public class Dimensions
{
    public int x=1;
    public int y=1;
    public int z=1;
}
