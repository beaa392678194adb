/*
 * Enumerations for pressed movement keys and item visual effects.
 */
using UnityEngine;
using UnityEngine.UI;

public enum PressedKeyCode     {SpeedUpPressed, SpeedDownPressed,ForwardPressed,BackPressed,LeftPressed,RightPressed, TurnLeftPressed, TurnRightPressed};

public enum ItemEffect {Pulsing,Fade,None};
