/*
 * Gives a body a starting push or spin. On collision it stops the other body, makes it jump and
 * destroys it half a second later unless it is tagged immortal. A destroyed object tagged as a
 * target that knows a manager adds one to its count.
 */
using UnityEngine;

public class PhysicsTest: MonoBehaviour
{
    enum PhysicsType
    {
        Force,
        Torque,
        None
    }

    [Tooltip("Use it only on small game")]
    public GameManager gameManager;
    [SerializeField] PhysicsType physicsType;
    [SerializeField] bool useOnCollision;

    Rigidbody rigidbody;

    private void Start()
    {
        rigidbody = GetComponent<Rigidbody>();

        // None applies no initial push.
        switch (physicsType)
        {
            case PhysicsType.Force:
               rigidbody.AddForce(new Vector3(1, 0, 0) * 100f);
                break;
            case PhysicsType.Torque:
                rigidbody.AddTorque(transform.forward.normalized * 100f);
                break;
        }
    }

    public void Jump()
    {
        // Clears any constraints first so the upward force can move the body freely.
        rigidbody.constraints = RigidbodyConstraints.None;
        rigidbody.AddForce(new Vector3(0, 1, 0) * 100f);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!useOnCollision) return;

       Rigidbody otherRigidbody = collision.gameObject.GetComponent<Rigidbody>();

        if(otherRigidbody)
        {
            otherRigidbody.velocity = Vector3.zero;
            otherRigidbody.angularVelocity = Vector3.zero;
        }
        
        // The null-conditional call skips objects without this component.
        collision.gameObject.GetComponent<PhysicsTest>()?.Jump();

        if(collision.gameObject.tag != StringRepo.ImmortalTag) Destroy(collision.gameObject, 0.5f);
    }

    private void OnDestroy()
    {
        //yes hardcoded, I thought you preferred playing the game fast rather tedious task of creating a brand new game
        if ( tag == StringRepo.TargetTag && gameManager != null)
        {
            // Only spawned objects receive a manager reference.
            gameManager.AddCollectedTargets(1);
            print(gameManager.CollectedTargets);
        }
    }
}
