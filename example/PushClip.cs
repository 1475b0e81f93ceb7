using UnityEngine;

/// <summary>
/// Stand-in for the "push" animation clip, which in the game switches the attacker's hit box on:
/// from the "push" trigger, the hit box is active for the player's _pushTime.
/// </summary>
public class PushClip : MonoBehaviour
{
    public CPlayer _player;
    public Animator _animator;
    public CCollisionBox _hitBox;

    private float _timeLeft;

    void Update()
    {
        if (_animator.GetBool("push"))
        {
            _animator.ResetTrigger("push");
            _timeLeft = _player._pushTime;
        }
        _timeLeft -= Time.deltaTime;
        _hitBox._isActive = _timeLeft > 0.0f;
    }
}
