/*
 * Enumerates four times of day, declared from earliest to latest.
 */
using UnityEngine;
public enum DayTime
{
    Moring, Day, Evening, Night
}
