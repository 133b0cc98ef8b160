/*
 * Stores named sequences, each an ordered array of TextureRegion frames, and looks them up by name
 * or by position. Name lookups scan linearly and take the first match, so a later sequence with a
 * duplicate name is unreachable by name.
 */
using UnityEngine;

public class FrameSequences : ScriptableObject {

	[SerializeField]
	public int dir;

	[SerializeField]
	Sequence[] sequences = new Sequence[0];

	public bool isRight{
		get{
			return count == 0;
		}
	}

	/// <summary>
	/// Returns -1 when no sequence has the name, while the string indexer below returns null for
	/// the same case.
	/// </summary>
	public int IndexOf(string name){
		for (int i = 0; i < sequences.Length; i++) {
			if(sequences[i].name == name){
				return i;
			}
		}
		return -1;
	}

	public Sequence this [string key] {
		get {
			for (int i = 0; i < sequences.Length; i++) {
				if(sequences[i].name == key){
					return sequences[i];
				}
			}
			return null;
		}
	}

	public Sequence this[int index]{
		get{
			return sequences[index];
		}
	}

	public int count{
		get{
			return sequences.Length;
		}
	}

	[System.Serializable]
	public class Sequence {
		[SerializeField]
		string mName = string.Empty;

		[SerializeField]
		TextureRegion[] parameters = new TextureRegion[0];

		public int count{
			get{
				return parameters.Length;
			}
		}

		public string name{
			get{
				return mName;
			}
			set{
				mName = value;
			}
		}

		public TextureRegion this[int index]{
			get{
				return parameters[index];
			}
		}
	}
}
