/*
 * Reads game time as a string or float, and exposes a remaining-time event.
 */
using System;

public interface IGameTimeInterface
{
    string      GetGameTime();
    float       GetGameTimeF();

    event Action OnGameTimeRemainLessEvent;
}
