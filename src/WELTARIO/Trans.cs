/*
 * Static helpers that collect an object's direct children and destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WELTARIO{
	public class Trans : MonoBehaviour {
		
		
		//function to get list of childs
		public static List<Transform> GetChilds(GameObject forObj)
		{
			List<Transform> childs = new List<Transform>();
			
			// Iterating a Transform yields only direct children, not deeper descendants.
			foreach(Transform child in forObj.transform)
			{
				childs.Add(child);
			}

			return childs;
		}
		
		public static void KillChilds(GameObject forObj)
		{
			// The children are gathered into a list first, so destroying them does not change what
			// the loop walks over.
			List<Transform> childs = GetChilds(forObj);
			
			foreach(var child in childs)
			{
				Destroy(child.gameObject);
			}
		}
	}
}
