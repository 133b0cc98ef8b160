/*
 * Steps a Sprite through the frames of named sequences from a FrameSequences asset, one frame per
 * duration seconds. Update adds up time while playing; at each elapsed interval it advances the
 * frame index, wrapping to frame 0, and pushes the new TextureRegion to the sprite. Names queued
 * with PlayQueued start when the current sequence reaches its last frame, and OnPlayEnd receives
 * the name of each sequence that gets there. With nothing queued, a sequence loops until Stop.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Sprite))]
public class SpriteAnimation : BaseMonoBehaviour
{
	public FrameSequences m_SequencesList;

	public bool m_PlayOnAwake;

	/// <summary>
	/// Seconds each frame stays on screen, limited in the inspector to 0.016 through 5.
	/// </summary>
	[Range(0.016f, 5f)]
	public float duration = 1;

	private float m_passTime;

	private bool m_Playing;

	private int m_SequencesIndex;

	private int m_FrameIndex;

	public System.Action<string> OnPlayEnd;

	/// <summary>
	/// Sequence names waiting to play, front first; PlayQueued with repeats adds the same name
	/// several times.
	/// </summary>
	private List<string> m_playingQueue = new List<string>();
	
	private void Reset()
	{
		m_Playing = false;
		m_SequencesIndex = 0;
		m_FrameIndex = 0;
	}
	
	private void Awake()
	{
		m_Playing = false;
		
		if (m_SequencesList.isRight)
		{
			Debug.LogError("FrameSequences is Empty");
		}
	}

	private void Start()
	{
		if (m_PlayOnAwake)
		{
			Play();
		}
	}

	/// <summary>
	/// Restarts the current sequence at frame 0 but does not push that frame to the sprite; the
	/// image changes at the next frame step in Update.
	/// </summary>
	public void Play()
	{
		m_Playing = true;
		m_passTime = 0;
		
		m_FrameIndex = 0;
	}

	public FrameSequences.Sequence currentSequence
	{
		get { return m_SequencesList[m_SequencesIndex]; }
	}

	public TextureRegion currentTR
	{
		get{ return currentSequence[m_FrameIndex]; }
	}

	public bool isPlayingLastFrame
	{
		get{ return m_FrameIndex == currentSequence.count - 1; }
	}

	public TextureRegion ToNextFrame()
	{
		// Wraps with modulo, e.g. with count 4 index 3 goes to 0.
		m_FrameIndex = (m_FrameIndex + 1) % currentSequence.count;
		
		return currentTR;
	}

	public enum PlayMode
	{
		Normal,
		StopQueue
	}

	public void Play(string sequenceName, PlayMode playMode = PlayMode.Normal)
	{
		m_Playing = true;
		m_passTime = 0;
		
		// Both modes select the named sequence at frame 0; StopQueue also drops every queued name.
		switch (playMode)
		{
		case PlayMode.Normal:
			m_SequencesIndex = m_SequencesList.IndexOf(sequenceName);
			m_FrameIndex = 0;
			break;
		case PlayMode.StopQueue:
			m_SequencesIndex = m_SequencesList.IndexOf(sequenceName);
			m_FrameIndex = 0;
			m_playingQueue.Clear();
			break;
		}
		
		sprite.SetImageRegion(currentTR);
	}

	public void PlayQueued(string sequenceName, int repeats = 1)
	{
		for (int i = 0; i < repeats; i++)
		{
			m_playingQueue.Add(sequenceName);
		}
		
		// When idle, the first queued name starts at once and leaves the queue; while playing, it
		// waits until the current sequence ends.
		if (!m_Playing)
		{
			Play(m_playingQueue[0], PlayMode.Normal);
			
			m_playingQueue.RemoveAt(0);
		}
	}

	public void ClearQueue()
	{
		m_playingQueue.Clear();
	}

	public string SequenceName
	{
		get
		{
			return currentSequence.name;
		}
	}

	public bool isPlaying
	{
		get{ return m_Playing; }
	}

	public void Stop()
	{
		m_Playing = false;
	}

	private void CheckQueueAndPlay()
	{
		if (m_playingQueue.Count != 0 )
		{
			Play(m_playingQueue[0], PlayMode.Normal);
			
			m_playingQueue.RemoveAt(0);
		}
	}

	private void Update()
	{
		if (m_Playing)
		{
			m_passTime += Time.deltaTime;

			if (m_passTime > duration)
			{
				bool startedQueued = false;
				
				if (isPlayingLastFrame)
				{
					// The next queued sequence starts before OnPlayEnd, so the ended sequence's
					// name is kept for the callback.
					string endedName = SequenceName;
					startedQueued = m_playingQueue.Count != 0;
					CheckQueueAndPlay();
					
					if(OnPlayEnd != null){
						OnPlayEnd(endedName);
					}
				}
				
				// Skipped after a queued Play, so a newly queued sequence stays on its frame 0.
				if (!startedQueued)
				{
					sprite.SetImageRegion(ToNextFrame());
					
					// Subtracting instead of zeroing keeps leftover time, e.g. duration 0.1 and
					// passTime 0.13 leave 0.03 toward the next frame.
					m_passTime -= duration;
				}
			}
		}
	}
}
