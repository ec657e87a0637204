// Stand-in for the Standard Assets camera rig AutoCam: the rig follows its target's position each
// frame.
using UnityEngine;

public class AutoCam : MonoBehaviour
{
    private Transform target;

    public void SetTarget(Transform newTransform)
    {
        this.target = newTransform;
    }

    private void Update()
    {
        if (this.target)
        {
            this.transform.position = this.target.position;
        }
    }
}
