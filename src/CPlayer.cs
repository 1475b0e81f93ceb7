/*
 * Drives one player character as a state machine on top of CWorldEntity. APIInit must run first,
 * because it creates _pushChrono and starts the player in STATE_FALL. APIUpdate only acts for
 * assigned players: it runs the base update and hit collisions, feeds the animator, then checks
 * input and ground contact for the current state. SetState applies each state's entry effects,
 * such as velocity, gravity, timers and sounds. One update can call SetState several times, and
 * the last call wins. The public flags written by CLevelManager change bouncing, mirrored
 * movement, knockback strength and double jumps.
 */
using UnityEngine;

public class CPlayer : CWorldEntity
{
    public const int STATE_IDLE = 0;
    public const int STATE_WALK = 1;
    public const int STATE_JUMP = 2;
    /// <summary>
    /// The value 12 is out of sequence, but the code here compares states only for equality.
    /// </summary>
    public const int STATE_DOUBLEJUMP = 12;
    public const int STATE_FALL = 3;
    public const int STATE_SHOOTHOOK = 4;
    public const int STATE_AIRHOOKSHOT = 5;
    public const int STATE_HOOKSWINGING = 6;
    public const int STATE_HOOKGRABING = 7;
    public const int STATE_HOOKWALLGRABING = 8;
    public const int STATE_HOOKCATAPULTING = 9;
    public const int STATE_GROUNDATTACK = 10;
    public const int STATE_AIRATTACK = 11;
    public float _pushTime = 0.5f;

    public float _knockBackForceY = 10.0f;
    public float _jumpSpeed;
    public float _smallJumpSpeed;
    public float _moveSpeed;
    private bool _isAssigned;
    private int _controllerIndex;
    private CChrono _pushChrono;
    public bool _bounces;
    public bool _mirrorControls;
    public bool _megaHit;
    public bool _DoubleJump;

    public CPlayer()
    {
        
    }

    public override void Awake()
    {
        base.Awake();
        
    }
    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// The controller index is only stored when assigning; unassigning keeps the old index.
    /// </summary>
    public void SetAssigned(bool assigned, int index = 0)
    {
        _isAssigned = assigned;
        if(_isAssigned)
        {
            _controllerIndex = index;
        }
    }
    public bool IsAssigned()
    {
        return _isAssigned;
    }
    public int GetAssignedPlayerIndex()
    {
        return _controllerIndex;
    }
    public override void APIInit()
    {
        base.APIInit();
        flipOnXAxis = true;
        _pushChrono = new CChrono(_pushTime);
        // Entering STATE_FALL applies gravity, so the player drops until the character controller
        // reports ground.
        SetState(STATE_FALL);  
    }

    public override void SetState(int aState)
    {
        base.SetState(aState);

        if(_state == STATE_IDLE)
        {
            SetVel(Vector3.zero);
            SetAccel(Vector3.zero);
            // The landing sound plays only when the previous state was STATE_FALL.
            if (_prevState == STATE_FALL)
            {
                int rand = CMath.RandomIntBetween(1, 2); //activate 1 of 2 floor hit SFX
                AudioManager.Inst.PlaySFX("floor" + rand, false, mTransform);
            }
        }
        else if (_state == STATE_WALK)
        {
            SetVelY(0.0f);
            SetAccelY(0.0f);
            if (_prevState == STATE_FALL)
            {
                int rand = CMath.RandomIntBetween(1, 2); //activate 1 of 2 floor hit SFX
                AudioManager.Inst.PlaySFX("floor" + rand, false, mTransform);
            }
        }
        else if (_state == STATE_JUMP || _state == STATE_DOUBLEJUMP)
        {
            // Gravity is read when the state is entered, so toggling low gravity affects the next
            // jump or fall, not one already under way.
            SetAccelY(PhysicsManager.Gravity);
            SetVelY(_jumpSpeed);
            int rand = CMath.RandomIntBetween(1,6); //activate 1 of 6 jumps SFX
            
            AudioManager.Inst.PlaySFX("jump" + rand, false, mTransform);
        }
        else if (_state == STATE_FALL)
        {
            // After a ground attack or a hit, the current vertical speed and acceleration are
            // kept, so a knockback arc or midair attack carries on instead of the fall restarting
            // from rest.
            if(_prevState != STATE_GROUNDATTACK && _prevState != STATE_HIT)
            {
                SetAccelY(PhysicsManager.Gravity);
                SetVelY(0.0f);
            }
            
        }
        else if (_state == STATE_GROUNDATTACK)
        {
            _anim.SetTrigger("push");
            _pushChrono.SetInterval(_pushTime);
            _pushChrono.Reset();

            int rand = CMath.RandomIntBetween(1, 5); //activate 1 of 5 swing sfx;
            AudioManager.Inst.PlaySFX("swing" + rand, false, mTransform);
        }
        else if (_state == STATE_HIT)
        {
            // While hit, sprite facing is not driven by velocity; OnPrevStateExit turns it back on
            // when the hit state ends.
            flipOnXAxis = false;
 
            SetVelY(_knockBackForceY);
            float mod = 1.0f;
            if (_megaHit)
                mod = 2;
            // Knockback follows the hit direction. For example, _knockBackForce 8 with _megaHit on
            // and direction -1 gives an X speed of -16.
            SetVelX(_knockBackForce * mod * GetDirX());
            _anim.SetTrigger("hurt");
            SetAccelY(PhysicsManager.Gravity);
            _hitStunChrono.SetInterval(_hitStunTime);
            _hitStunChrono.Reset();
            int aRand = CMath.RandomIntBetween(1,3); // plays 1 of 3 hit sounds
            AudioManager.Inst.PlaySFX("hit" + aRand, false, mTransform);
        }
    }

    protected override void OnPrevStateExit()
    {
        base.OnPrevStateExit();
        if (_prevState == STATE_HIT)
        {
            flipOnXAxis = true; //Let the game handle facing when exit hit state 
        }
    }

    public override void APIUpdate()
    {
        // Unassigned players get no physics, collision, animation or input update at all.
        if(!_isAssigned)
            return;
        base.APIUpdate();
        ProcessCollisions();
        _anim.SetFloat("velX", Mathf.Abs(GetVelX()));
        _anim.SetFloat("velY", GetVelY());
        _anim.SetBool("OnGround", characterController.OnGround);
        if (flipOnXAxis)
            _Sprite.SetRotationScaleY(CMath.Sign(GetVel().x));
        if(_state == STATE_IDLE)
        {
            
            if (TryJump())
            {
                SetState(STATE_JUMP);
            }

            if(TryAttack() && !_hasStateChanged)
            {
                SetState(STATE_GROUNDATTACK);
            }

            if(!_hasStateChanged)
                MoveHorizontal();

            
            if (!characterController.OnGround)
            {
                SetState(STATE_FALL);
            }

            if(GetVelX() != 0.0f && !HasStateChanged())
            {
                SetState(STATE_WALK);
            }
        }
        else if (_state == STATE_WALK)
        {
            MoveHorizontal();

            if (TryJump())
            {
                SetState(STATE_JUMP);
            }

            if(TryAttack() && !_hasStateChanged)
            {
                SetState(STATE_GROUNDATTACK);
                // An attack started while walking stops horizontal motion, and STATE_GROUNDATTACK
                // only moves the player while airborne.
                SetVelX(0);
            }

            if (GetVelX() == 0.0f && !_hasStateChanged)
            {
                SetState(STATE_IDLE);
            }

            if (!characterController.OnGround)
            {
                SetState(STATE_FALL);
            }
        }
        else if (_state == STATE_JUMP || _state == STATE_DOUBLEJUMP)
        {
            MoveHorizontal();

            // A second jump is only possible from STATE_JUMP, that is, while still rising. Once
            // vertical speed reaches zero the state becomes STATE_FALL, which reads no jump input.
            // STATE_DOUBLEJUMP cannot chain a third jump.
            if(_DoubleJump && _state == STATE_JUMP  && TryJump())
            {
                SetState(STATE_DOUBLEJUMP);
            }

            // This gives a variable jump height. With _smallJumpSpeed 8, releasing A at an upward
            // speed of 15 drops it to 8, while a release at 5 changes nothing.
            if (CInput.Inst.WasReleased_A(_controllerIndex) && GetVelY() > _smallJumpSpeed)
            {
                SetVelY(_smallJumpSpeed);
            }

            if (TryAttack())
            {
                SetState(STATE_GROUNDATTACK);
            }

            if(characterController.TopCollision)
            {
                // Hitting a ceiling zeroes upward speed, which makes the check below switch to
                // STATE_FALL in the same update.
                SetVelY (0.0f);
            }

            if (GetVelY() <= 0.0f)
            {
                SetState(STATE_FALL);
            }

            if (characterController.OnGround)
            {
                if (GetVelX() != 0.0f)
                {
                    SetState(STATE_WALK);
                }
                else
                {
                    SetState(STATE_IDLE);
                }
            }
            
        }
        else if (_state == STATE_FALL)
        {
            MoveHorizontal();

            if (TryAttack())
            {
                SetState(STATE_GROUNDATTACK);
            }

            if (characterController.OnGround)
            {
                // A bouncing player jumps again on landing. The return keeps the walk or idle
                // checks below from replacing STATE_JUMP.
                if (_bounces)
                {
                    SetState(STATE_JUMP);
                    return;
                }
                if (GetVelX() != 0.0f)
                {
                    SetState(STATE_WALK);
                }
                else
                {
                    SetState(STATE_IDLE);
                }
            }
        }
        else if (_state == STATE_HIT)
        {
            _hitStunChrono.Tick();

            // Hit stun ends when its chrono laps, or earlier once the player is grounded and no
            // longer moving up.
            if (_hitStunChrono.Lap() || (GetVelY() <= 0 && characterController.OnGround))
            {
                if (!characterController.OnGround)
                {
                    SetState(STATE_FALL);
                }
                else
                {
                    SetState(STATE_IDLE);
                }
            }
        }
        else if (_state == STATE_GROUNDATTACK)
        {
            //for midair attack
            if(!characterController.OnGround)
            {
                MoveHorizontal();
            }

            _pushChrono.Tick();
            if(_pushChrono.Lap())
            {
                //changes the state after end of the chrono, to Falling or Idle
                if(characterController.OnGround)
                    SetState(STATE_IDLE);
                else
                    SetState(STATE_FALL);
            }
            // While grounded during an attack, vertical speed and acceleration are cleared every
            // update, which holds the player on the floor.
            if(characterController.OnGround)
            {
                SetVelY(0.0f);
                SetAccelY(0.0f);
            }
        }
    }

    protected override void ProcessCollisions()
    {
        CollisionHitInfo result = _collisionHandler.CheckCollision();
        if (result.HasHit)
        {
            // The direction is set first because the STATE_HIT entry reads GetDirX for knockback.
            // A new hit during STATE_HIT restarts both the knockback and the stun.
            SetDirX(result.HitDir);
            SetState(STATE_HIT);
        }
    }

    private void MoveHorizontal()
    {
        // Right wins if both directions are held. Mirroring then negates the result, so right with
        // _moveSpeed 6 gives -6.
        if (CInput.Inst.IsPressed_Right(_controllerIndex))
        {
            SetVelX (_moveSpeed);
        }
        else if (CInput.Inst.IsPressed_Left(_controllerIndex))
        {
            SetVelX(-_moveSpeed);
        }
        else
        {
            SetVelX(0.0f);
        }
        if(_mirrorControls)
        {
            SetVelX(-GetVelX());
        }
        
        
    }
 
    private bool TryJump()
    {
        return CInput.Inst.FirstPress_A(_controllerIndex);
    }
    private bool TryAttack()
    {
        return CInput.Inst.FirstPress_X(_controllerIndex);
    }
    public override void APIDestroy()
    {
        base.APIDestroy();
    }
}
