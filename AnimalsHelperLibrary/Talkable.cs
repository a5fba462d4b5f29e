/*
 * Shows a speech bubble that types out a message, then shrinks the bubble away. SayText raises
 * ShowTextCalled and restarts SpeakRoutine. That routine sets the header, grows the bubble through
 * Fade, reveals SpeechSpeed characters a second, and after HideDelay fades the bubble out.
 * Speaking and fading each keep one running coroutine in _speakRoutine and _fadeRoutine; a new
 * call stops the old one while its flag is set, so calls interrupt rather than queue. Update keeps
 * the bubble turned to the main camera.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Varwin;

namespace AnimalsHelperLibrary
{
    public class Talkable : MonoBehaviour
    {
        public Transform bubble;
        public Text headerText;
        public Text messageText;

        public event ShowTextEventHandler ShowTextCalled;

        public event EventHandler HideTextCalled;

        /// <summary>
        /// Scale is read when a fade starts, so a change takes effect on the next show.
        /// </summary>
        public float Scale { get; set; } = 1f;

        public float FadeTime { get; set; } = 0.3f;

        public bool HideBubbleAtTheEndOfReplica { get; set; } = true;

        public float HideDelay { get; set; } = 2f;

        public bool IsAnimateText { get; set; } = true;

        // Characters a second.
        public float SpeechSpeed { get; set; } = 20f;

        /// <summary>
        /// When false, SpeakRoutine still writes the text but does not grow the bubble, so a bubble
        /// that is already hidden stays hidden.
        /// </summary>
        public bool ShowTextBubble { get; set; } = true;

        public bool BubbleLookAtPlayer { get; set; } = true;

        private IEnumerator _speakRoutine;
        private IEnumerator _fadeRoutine;

        private bool _isSpeaking;
        private bool _isFading;

        private void Awake()
        {
            // Starting collapsed and inactive lets the first fade grow the bubble from 0.
            bubble.localScale = Vector3.zero;
            bubble.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (BubbleLookAtPlayer && Camera.main != null)
            {
                bubble.LookAt(Camera.main.transform);
            }
        }

        [Action("Say text", Description = "Сказать текст")]
        [ActionGroup("Speech")]
        public void SayText(string message, string header)
        {
            ShowTextCalled?.Invoke(header, message);

            if (_isSpeaking)
            {
                // If the old routine is stopped during its HideDelay wait, its pending fade-out
                // never runs.
                StopCoroutine(_speakRoutine);
            }

            _speakRoutine = SpeakRoutine(message, header);
            StartCoroutine(_speakRoutine);
        }

        [Action("Stop speaking", Description = "Замолчать")]
        [ActionGroup("Speech")]
        public void StopSpeaking()
        {
            HideTextCalled?.Invoke();

            if (_isSpeaking)
            {
                StopCoroutine(_speakRoutine);
                _isSpeaking = false;
            }

            // The bubble fades out even when nothing is being said. The text stays as far as it
            // had been revealed.
            Fade(false);
        }

        private IEnumerator SpeakRoutine(string message, string header)
        {
            _isSpeaking = true;

            headerText.text = header;
            messageText.text = string.Empty;

            if (ShowTextBubble)
            {
                Fade(true);
            }

            // A float keeps fractional progress. At 20 characters a second and 60 frames a second,
            // each frame adds about 0.33, so a new character appears every third frame.
            var shownCharacters = 0f;

            // The loop is skipped when animation is off or the message is empty. Because
            // (int)shownCharacters stays below Length here, Substring never overruns.
            while (IsAnimateText && shownCharacters < message.Length)
            {
                messageText.text = message.Substring(0, (int) shownCharacters);
                shownCharacters += SpeechSpeed * Time.deltaTime;

                yield return null;
            }

            // The loop exits before the last characters are shown, so the full message is set
            // here.
            messageText.text = message;

            if (HideBubbleAtTheEndOfReplica)
            {
                // _isSpeaking stays true through this wait, so a new SayText cancels the pending
                // hide.
                yield return new WaitForSeconds(HideDelay);

                Fade(false);
            }

            _isSpeaking = false;
        }

        private void Fade(bool show)
        {
            if (_isFading)
            {
                StopCoroutine(_fadeRoutine);
            }

            // A new fade starts from the current scale, so showing and hiding can interrupt each
            // other mid-way.
            _fadeRoutine = FadeRoutine(show ? Scale : 0f);
            StartCoroutine(_fadeRoutine);
        }

        /// <summary>
        /// Lerps the uniform scale from the current x scale to the target over FadeTime. For
        /// example, from 0 to 2 with FadeTime 0.25, the scale is 1 at 0.125 s. With FadeTime 0 the
        /// loop is skipped and the scale jumps to the target. The bubble stays active while
        /// shrinking and is deactivated only when the target is 0.
        /// </summary>
        private IEnumerator FadeRoutine(float targetScale)
        {
            _isFading = true;
            bubble.gameObject.SetActive(true);

            var startScale = bubble.localScale.x;
            var timer = 0f;

            while (timer < FadeTime)
            {
                bubble.localScale = Vector3.one * Mathf.Lerp(startScale, targetScale, timer / FadeTime);
                timer += Time.deltaTime;

                yield return null;
            }

            bubble.localScale = Vector3.one * targetScale;
            bubble.gameObject.SetActive(targetScale > 0f);
            _isFading = false;
        }

        public delegate void EventHandler();

        public delegate void ShowTextEventHandler(string header, string message);
    }
}
