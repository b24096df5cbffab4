/*
 * Applies 5 damage to the car every second it stays upside down, that is while its z rotation is
 * between 150 and 210 degrees.
 */
using UnityEngine;

public class StikCarRotate : MonoBehaviour {

    public Transform tf;
    public CrLScrN car;
    public float z;
    float currTime = 0.0f;
    float dmgTimer = 1.0f;

    void Start() {
        tf = GetComponent<Transform>();
        car = GetComponent<CrLScrN>();
    }

    void Update() {
        z = tf.rotation.eulerAngles.z;
        if (z > 150.0f && z < 210.0f) {
            // currTime is reset only when damage is dealt, so time spent upside down carries over
            // between flips.
            currTime += Time.deltaTime;
            if (currTime >= dmgTimer) {
                SetDMG(); 
            }
        }
    }

    void SetDMG() {
        currTime = 0.0f;
        if (car != null)
        {
            car.SetDamage(5.0f);
        }
    }

}
