/*
 * Destroys its GameObject about TimeDealyDestroy plus one seconds after Start, because Invoke
 * waits first and Destroy then adds its own one-second delay.
 */
using UnityEngine;

public class BlastCarDestroyer : MonoBehaviour {

    public float TimeDealyDestroy = 5f;

        void Start()
        {
            Invoke("FirstTime", TimeDealyDestroy);
        }
	
	// Update is called once per frame
        void Update()
        {
	
	}

        void FirstTime() 
        {
            Destroy(this.gameObject, 1.0f);
        }
}
