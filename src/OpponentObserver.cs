/*
 * Turns a marker to face the other racer in the horizontal plane. When the two are within
 * maxRange, it shows a first or second place sprite on posNumber. The instance with isPlayer set
 * also writes the result to GameController.isPlayerFirst, which scales checkpoint rewards.
 */
using UnityEngine;

public class OpponentObserver : MonoBehaviour
{
    public bool isPlayer;
    public float maxRange = 25;
    public Sprite first;
    public Sprite second;
    public GameObject posNumber;

    private Transform myTrans;
    private SpriteRenderer spriteRenderer;
    private Transform opponent;
    private GameController gameCtrl;

    private void Awake()
    {
        this.myTrans = this.transform;
        this.spriteRenderer = this.posNumber.GetComponent<SpriteRenderer>();
        GameObject go = GameObject.FindGameObjectWithTag("MAIN");
        this.gameCtrl = go.GetComponent<GameController>();
    }

    private void Start()
    {
        if (this.isPlayer)
        {
            this.opponent = GameObject.FindGameObjectWithTag("Opponent").transform;
        }
        else
        {
            this.opponent = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    private void Update()
    {
        Vector3 pos = new Vector3(this.opponent.position.x, this.myTrans.position.y, this.opponent.position.z);
        this.myTrans.LookAt(pos);

        Vector3 direction = this.opponent.position - this.myTrans.position;
        // Squared lengths are compared, so the default range 25 is tested against 625; out of
        // range, the sprite and isPlayerFirst keep their last values.
        if (direction.sqrMagnitude < (this.maxRange * this.maxRange))
        {
            // A local yaw between 90 and 270 degrees means the other racer lies behind along the
            // parent's forward direction, so this racer counts as first.
            if (this.myTrans.localRotation.eulerAngles.y > 90 && this.myTrans.localRotation.eulerAngles.y < 270)
            {
                this.spriteRenderer.sprite = this.first;
                if (this.isPlayer)
                {
                    this.gameCtrl.isPlayerFirst = true;
                }
            }
            else
            {
                this.spriteRenderer.sprite = this.second;
                if (this.isPlayer)
                {
                    this.gameCtrl.isPlayerFirst = false;
                }
            }
        }
    }
}
