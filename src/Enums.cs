/*
 * Serializable enumerations for jump movement transfer, character, enemy and game states, and
 * radar anchor positions. No member sets an explicit value, so each enum counts up from zero.
 */
using System;
[Serializable]
public enum MovementTransferOnJump {
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked
}

[Serializable]
public enum CharacterState {
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping
}
[Serializable]
public enum EnemyStates
{
	IDLE,
	RUN,
	FIRE,
	DEAD,
}

[Serializable]
public enum GameStates
{
	PLAY,
	PAUSED,
	COMPLETED,
	FAILED,
}
[Serializable]
public enum radarLocationValues {
    topLeft,
    topCenter,
    topRight,
    middleLeft,
    middleCenter,
    middleRight,
    bottomLeft,
    bottomCenter,
    bottomRight,
    custom
}
