/*
 * Each frame turns this object to face the main camera about the vertical axis only, because the
 * look point uses the object's own height.
 */
using UnityEngine;

public class PosNumber : MonoBehaviour
{
    private Transform cameraT;
    private Transform myTrans;

    private void Awake()
    {
        this.myTrans = this.transform;
        this.cameraT = GameObject.FindGameObjectWithTag("MainCamera").transform;
    }

    private void Start()
    {
    }

    private void Update()
    {
        Vector3 pos = new Vector3(this.cameraT.position.x, this.myTrans.position.y, this.cameraT.position.z);
        this.myTrans.LookAt(pos);
    }
}
