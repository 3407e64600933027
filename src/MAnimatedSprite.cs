using UnityEngine;

/// <summary>
/// Frame numbers in the public API are 1-based, while _current is the 0-based index into frames.
/// </summary>
public class MAnimatedSprite:MSprite
{
	public Sprite[] frames;
	public int[] framesSequence;
	public float fps = 12;
	public int firstFrame = -1;
	public int lastFrame = -1;
	public bool once = false;

	private SpriteRenderer sr;
	private Func _complete;
	private int _current = 0;
	private int _startFrame;
	private int _endFrame;
	private int _framesTotal;
	private Sprite _currentFrame;

	public bool playing = false;
	private float time;
	private int[] sequence;
	public bool paused = false;

	void Start () {
		sr = renderer as SpriteRenderer;
		_current = 0;
		// A frame sequence takes precedence over a first/last range. With neither set, the current
		// frame is shown without playing.
		if (framesSequence.Length > 0) play(framesSequence, once);
		else if (firstFrame != -1 && lastFrame != -1) play(firstFrame, lastFrame, once);
		else showCurrentFrame();
	}

	void Update () {
		if (paused || !playing) return;
		time += Time.deltaTime;
		if (sequence != null) {
			// The frame comes from elapsed time, not a counter. At 12 fps, 0.5 s gives step 6,
			// which wraps modulo the sequence length.
			int currentFrame = (int)(time*fps);
			currentFrame = currentFrame%sequence.Length;
			if (_current != sequence[currentFrame]-1) {
				// Playback ends when a once-play moves off its last entry, or when an entry falls
				// outside 1..frames.Length.
				if ((_current == sequence[sequence.Length-1]-1 && once) || sequence[currentFrame] < 1 || sequence[currentFrame] > frames.Length) {
					sequence = null;
					completeOnce();
					return;
				}
				_current = sequence[currentFrame]-1;
			}
		}
		else {
			int currentFrame = (int)(time*fps);
			// A range of 3..6 (indices 2..5) has 4 frames, so step 9 gives 9%4=1 and index 3.
			currentFrame = currentFrame%(_endFrame-_startFrame+1);
			if (_current != _startFrame+currentFrame) {
				if (_current == _endFrame && once) {
					completeOnce();
					return;
				}
				_current = _startFrame+currentFrame;
			}
		}
		showCurrentFrame();
	}
	
	public int currentFrame { get { return _current+1; }} 
	public int framesTotal { get { return frames.Length;}}
	
	/// <summary>
	/// An endFrame of 0 or less means the last frame. The callback is kept only when once is true.
	/// A range play clears any sequence and starts its elapsed time from 0.
	/// </summary>
	public void play (int startFrame = 1, int endFrame = -1, bool once = false, Func complete = null) {
		stop();
		sequence = null;
		time = 0;
		_startFrame = startFrame-1;
		_endFrame = endFrame>0?endFrame-1:(frames.Length-1);
		this.once = once;
		if (once) _complete = complete;
		_current = _startFrame;
		showCurrentFrame();
		playing = true;
	}
	
	public void play (int[] frames, bool once = false, Func complete = null) {
		stop();
		sequence = frames;
		// An invalid sequence leaves playback stopped. Otherwise the range play starts from the
		// first entry, and the sequence it clears is set again.
		if (sequence == null || sequence.Length == 0 || sequence[0]<1 || sequence[0]>this.frames.Length) return;
		_current = sequence[0]-1;
		play(_current+1, -1, once, complete);
		sequence = frames;
	}

	public void stop (bool complete = false) {
		playing = false;
		if (complete) completeOnce();
	}
	
	public void reset () {
		gotoAndStop(1);
	}
	public void gotoAndStop (int frame) {
		// Clamped so that 0 or less shows the first frame and anything past the count shows the
		// last.
		_current = Mathf.Max(Mathf.Min(frames.Length-1, frame-1), 0);
		showCurrentFrame();
	}

	private void completeOnce () {
		playing = false;
		if (_complete != null) {
			// Cleared before the call so the callback can start a new play with its own callback
			// without having it wiped.
			Func temp = _complete;
			_complete = null;
			temp(this); 
		}
	}

	private void showCurrentFrame () {
		if (frames == null || frames.Length == 0) return;
		// Before Start (a play or gotoAndStop right after creation) the renderer is taken here.
		if (sr == null) sr = renderer as SpriteRenderer;
		if (_currentFrame == frames[_current]) return;
		_currentFrame = frames[_current];
		if (_currentFrame != null) sr.sprite = _currentFrame;
	}

	public void dispose () {
		frames = null;
		sequence = null;
		Destroy(gameObject);
	}

	public void pause ()
	{
		paused = true;
	}

	public void resume ()
	{
		paused = false;
	}
		
	public delegate void Func (MAnimatedSprite target);
}
