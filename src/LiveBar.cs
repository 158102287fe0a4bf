/*
 * Pulses an object: API_MakeBig doubles its scale, and Update shrinks it back to 1 over about a
 * second.
 */
using UnityEngine;

public class LiveBar : MonoBehaviour {

	void Update () {
        if (transform.localScale.x > 1)
            transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime, transform.localScale.y - Time.deltaTime);
        else
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    public void API_MakeBig()
    {
        transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
    }
}
