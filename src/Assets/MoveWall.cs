using UnityEngine;

public class MoveWall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves the wall toward -x at 0.5 units per second, independent of frame rate; after 2 s
        // it has moved 1 unit.
        transform.position = transform.position + new Vector3(-0.5f * Time.deltaTime, 0, 0);
    }
}
