using UnityEngine;

public class Swordsman : MonoBehaviour
{
    private Vector3 startPosition;
    /// <summary>
    /// 0 moves toward +x at speed 3, 1 moves toward -x; each turn flips it.
    /// </summary>
    private int direction;
    bool canTurn = true;
    // Use this for initialization
    void Start()
    {
        // Clears the shared run flag, because Update only drives this patrol while it is false.
        Game.instance.isRun = false;
        startPosition = transform.position;
        GetComponent<Rigidbody2D>().velocity = new Vector2(3f, GetComponent<Rigidbody2D>().velocity.y);
        direction = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Game.instance.isRun == false)
        {

            // Entered only once horizontal speed has dropped below 3, so speed is topped back up
            // rather than set every frame; at exactly 3 the branch is skipped.
            if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < 3f && direction == 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(3f, GetComponent<Rigidbody2D>().velocity.y);
                // The x scale here is the mirror of the leftward branch, flipping the sprite with
                // the travel direction.
                transform.localScale = new Vector2(-1, 1);
                GetComponent<Animator>().Play("Run");
                // Distance is from the spawn point either way, so after turning it still exceeds
                // 10; canTurn blocks another turn for 3 seconds.
                if (Vector3.Distance(startPosition,this.transform.position) >10f&& canTurn==true)
                {
                    // Zero speed makes the opposite branch's speed check pass on the next frame.
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    direction = 1;
                    canTurn = false;
                    // The string must match the method name, or the turn lock never clears.
                    Invoke("AllowTurn", 3);
                }
            }
            else if (Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) < 3f && direction == 1)
            {
                // Mirror of the rightward branch, heading toward -x.
                GetComponent<Rigidbody2D>().velocity = new Vector2(-3f, GetComponent<Rigidbody2D>().velocity.y);
                transform.localScale = new Vector2(1, 1);
                GetComponent<Animator>().Play("Run"); 
                if (Vector3.Distance(startPosition, this.transform.position) > 10f && canTurn == true)
                {
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    direction = 0;
                    canTurn = false;
                    Invoke("AllowTurn", 3);
                }
            }
        }
    }
    void AllowTurn()
    {
        canTurn = true;
    }
}
