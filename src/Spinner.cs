/*
 * Spins the object about its local z axis after a random delay of up to two seconds, with the
 * speed varied by up to 20 percent either way; the default 50 becomes 40 to 60 degrees per second.
 */
using System.Collections;
using UnityEngine;

public class Spinner : MonoBehaviour
{
    public float rotateSpeed = 50.0f;

    private bool isMove;
    private Transform myTrans;

    private void Awake()
    {
        this.myTrans = this.transform;
    }

    private void Start()
    {
        this.StartCoroutine("StartRotate");
    }

    private void Update()
    {
        if (this.isMove)
        {
            this.myTrans.Rotate(Vector3.forward, this.rotateSpeed * Time.deltaTime);
        }
    }

    private IEnumerator StartRotate()
    {
        yield return new WaitForSeconds(Random.Range(0f, 2f));
        this.isMove = true;
        this.rotateSpeed = Random.Range(this.rotateSpeed * 0.8f, this.rotateSpeed * 1.2f);
    }
}
