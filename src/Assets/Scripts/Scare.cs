using UnityEngine;

// Makes scares abstract to make new scares easier to add
public abstract class Scare : MonoBehaviour
{
	public abstract void OnTriggerEnter(Collider other);
}
