using DancingLineAnimations;
using UnityEngine;

/// <summary>
/// A pickup: hidden when the line enters its trigger; AnimationRewind.Rewind shows it again.
/// </summary>
[AddComponentMenu("DL Supporter/SoftFares/Diamond")]
public class Diamond : MonoBehaviour
{
    void Start()
    {
        DLAnimations.Diamonds.Enqueue(this);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<MainLine>())
            gameObject.SetActive(false);
    }
}
