using UnityEngine;

public class BoatMove : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along local down; deltaTime makes speed units per second at any frame rate.
        transform.Translate(Vector3.down * speed * Time.deltaTime);
    }
}
