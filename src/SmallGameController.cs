/*
 * Pushes this body away from the screen center toward each click.
 */
using UnityEngine;

public class SmallGameController : MonoBehaviour
{
    Rigidbody rigidbody;

    private void Start()
    {
        rigidbody = GetComponent<Rigidbody>();    
    }

    private void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Vector2 screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 clickedPoint = Input.mousePosition;

            clickedPoint -= screenCenter;
            // Normalizing makes the force magnitude 1000 wherever the click lands; a click exactly
            // at center gives a zero vector and no push.
            clickedPoint.Normalize();

            Vector3 forceDirection = new Vector3(clickedPoint.x, clickedPoint.y, 0);

            rigidbody.AddForce(forceDirection * 1000);
        }
    }
}
