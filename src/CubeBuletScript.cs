/*
 * Lifts the object for a random 10 to 19 frames, then pulls it each frame by a growing fraction of
 * its gap to the fixed point (-275, 431) while spinning it. At frame 100 it adds its ScoreBulet
 * score to the user's corns, plays a sound and destroys itself.
 */
using UnityEngine;

public class CubeBuletScript : MonoBehaviour {
    private int _frames;
    private float _targetX;
    private float _targetY;
    private Vector3 _targetPos;

    private const int FLY_FRAMES = 100;
    private float _speedFactor;
    private int _aiIndex;
    private int _waitFrames = 30;

    // Use this for initialization
    void Start () {
        _frames = 0;

        _targetY = 431f;
        _targetX = -275f;
        // Integer Random.Range excludes its upper bound, giving 10 to 19, and this replaces the
        // initializer of 30 before any Update runs.
        _waitFrames = Random.Range(10, 20);
        _targetPos = new Vector3(_targetX, _targetY, transform.localPosition.z);
    }

    // Update is called once per frame
    void Update () {
        _frames++;

        if (_frames < _waitFrames) {
            // The bullet rises 2 units per frame until _waitFrames is reached, and only then heads
            // for the target.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2, transform.localPosition.z);
        } else if (_frames < FLY_FRAMES) {
            // Starting at 0.01 on the first flight frame, the factor reaches 0.90 by frame 99 for
            // a wait of 10. Each step therefore covers part of the remaining gap without passing
            // the target.
            _speedFactor += 0.01f;
            float deltaX = (_targetPos.x - transform.localPosition.x) * _speedFactor;
            float deltaY = (_targetPos.y - transform.localPosition.y) * _speedFactor;

            transform.localPosition = new Vector3(transform.localPosition.x + deltaX, transform.localPosition.y + deltaY, transform.localPosition.z);        
            if (_frames > _waitFrames + 10) {
                transform.Rotate(new Vector3(0, 1, 0), 26);
            }
        } else {
            ScoreBulet script = GetComponent(typeof(ScoreBulet)) as ScoreBulet;
            UserManager.GetInstance().AddCorns(script.GetScore());
            MusicManager.GetInstance().PlaySE(18, FLY_FRAMES, 2);


            Destroy(gameObject);
        }
    }
}
