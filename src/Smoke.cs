/*
 * Switches every emitter in smoke on for 1 to 2 seconds at a time. Between bursts it pauses 2 to 4
 * seconds, counted from the later of now and the last stop time.
 */
using UnityEngine;

public class Smoke : MonoBehaviour
{
    public ParticleEmitter[] smoke;

    private bool isWait;
    private bool isEmit;

    private float nextEmitTime;
    private float stopEmitTime;

    private void Start()
    {
    }

    private void Update()
    {
        if (!this.isWait)
        {
            // Counting from stopEmitTime keeps the next burst from being scheduled before the
            // current one ends.
            this.nextEmitTime = Mathf.Max(Time.timeSinceLevelLoad, this.stopEmitTime) + Random.Range(2f, 4f);
            this.isWait = true;
        }

        if (Time.timeSinceLevelLoad > this.nextEmitTime)
        {
            foreach (ParticleEmitter pe in this.smoke)
            {
                pe.emit = true;
            }

            this.stopEmitTime = Time.timeSinceLevelLoad + Random.Range(1f, 2f);

            this.isWait = false;
            this.isEmit = true;
        }

        if (Time.timeSinceLevelLoad > this.stopEmitTime)
        {
            foreach (ParticleEmitter pe in this.smoke)
            {
                pe.emit = false;
            }

            this.isEmit = false;
        }
    }
}
