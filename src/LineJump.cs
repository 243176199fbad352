using UnityEngine;

/// <summary>
/// Throws the line upward when it enters this trigger, so that it flies and lands again.
/// </summary>
[AddComponentMenu("DL Supporter/SoftFares/LineJump")]
public class LineJump : MonoBehaviour
{
    public float Power = 5;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<MainLine>())
            other.GetComponent<Rigidbody>().AddForce(new Vector3(0, Power, 0), ForceMode.VelocityChange);
    }
}
