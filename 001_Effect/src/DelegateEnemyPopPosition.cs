using UnityEngine;

// DelegateEnemyPopPosition
public delegate Vector3 DelegateEnemyPopPosition(ushort grigno);
