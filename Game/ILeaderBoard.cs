/*
 * Exposes a list of player records that callers can read or replace whole.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface ILeaderBoard{

	IList<PlayerDatabase> playerDatabase {get; set;}
}
