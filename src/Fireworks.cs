/*
 * Launches a copy of the firework prefab at random intervals between the minimum and maximum time,
 * placed up to the random range from the origin in x and y, and parents it to this object.
 */
using UnityEngine;

public class Fireworks : MonoBehaviour
{
	public GameObject m_FireworkObject;
	public float m_fRandomRange;
	public float m_fMinFireworkTime;
	public float m_fMaxFireworkTime;
	public Vector3 m_vOrigin;
	private float m_fTimeOfLastFirework;
	private bool m_bSpawn = true;
	
	void Update()
	{	
		if (m_bSpawn && Time.time > m_fTimeOfLastFirework)
		{
			m_fTimeOfLastFirework = Time.time + Random.Range(m_fMinFireworkTime, m_fMaxFireworkTime);
			Vector3 SpawnCoord = m_vOrigin;
			SpawnCoord.x += Random.Range(-m_fRandomRange, m_fRandomRange);
			SpawnCoord.y += Random.Range(-m_fRandomRange, m_fRandomRange);
			GameObject Firework = Instantiate(m_FireworkObject, SpawnCoord, Quaternion.identity) as GameObject;
			Firework.transform.parent = transform;
		}
	}
}
