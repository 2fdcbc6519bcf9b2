/*
 * A marker ShipShots subtype whose hits do not destroy the shot.
 */
using UnityEngine;

public class ShipSpecial : ShipShots
{

}
