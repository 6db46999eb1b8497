/*
 * Exposes a public call that destroys the object carrying this component.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour {
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
