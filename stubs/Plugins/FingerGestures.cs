// Stand-in for the touch-gesture plugin's static event hub (global namespace). Once per frame,
// after time advances, it reads the engine's touches and raises finger down/up, tap, long press and
// one-finger drag for a finger that is alone on the screen, and pinch, rotation and two-finger drag
// while exactly two fingers are down. Positions are in screen pixels, times in game seconds.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// EngineHost drives the class through Register: Poll runs at each frame start, and Reset clears
/// all finger and pair state and drops every event subscriber. Poll first marks every tracked
/// finger as ending, then refreshes the fingers from Input's touches, using the finished set to
/// skip an ended touch that is reported again on the next poll. When a second finger lands, any
/// drag ends and all current fingers become Shared, which bars them from later taps and one-finger
/// gestures. TwoFingers uses a new pair's first frame only to record the starting positions. A
/// two-finger drag can start only while neither pinch nor rotation is active, and once started it
/// suppresses both, while pinch and rotation may run together. A lifted finger ends the pair
/// gestures and any drag before OnFingerUp is raised. A short, unmoved, unshared press that gave no
/// long press becomes a tap, whose count grows while each tap lands within 0.3 s and 30 px of the
/// one before.
/// </summary>
public static class FingerGestures
{
    private const float MoveTolerance = 10f;      // px a finger may move and still tap / long-press; drags start past it
    private const float TapMaxDuration = 0.4f;    // s a tap may be held
    private const float MultiTapGap = 0.3f;       // s between taps that count as one multi-tap
    private const float MultiTapRadius = 30f;     // px between taps that count as one multi-tap
    private const float LongPressDuration = 0.8f; // s held still before a long press
    private const float PinchThreshold = 10f;     // px change of the finger distance before a pinch
    private const float RotationThreshold = 5f;   // degrees turned before a rotation
    private const float SameDirection = 0.7f;     // cosine between both fingers' moves for a two-finger drag

    public static event Action<int, Vector2> OnFingerDown;
    public static event Action<int, Vector2, float> OnFingerUp;
    public static event Action<int, Vector2, int> OnFingerTap;
    public static event Action<int, Vector2> OnFingerLongPress;
    public static event Action<int, Vector2, Vector2> OnFingerDragBegin;   // finger, position, start position
    public static event Action<int, Vector2, Vector2> OnFingerDragMove;    // finger, position, delta since last move
    public static event Action<int, Vector2> OnFingerDragEnd;
    public static event Action<Vector2, Vector2> OnPinchBegin;
    public static event Action<Vector2, Vector2, float> OnPinchMove;       // distance change in px
    public static event Action<Vector2, Vector2> OnPinchEnd;
    public static event Action<Vector2, Vector2> OnRotationBegin;
    public static event Action<Vector2, Vector2, float> OnRotationMove;    // angle change in degrees
    public static event Action<Vector2, Vector2, float> OnRotationEnd;     // total angle in degrees
    public static event Action<Vector2, Vector2> OnTwoFingerDragBegin;     // centre, centre at start
    public static event Action<Vector2, Vector2> OnTwoFingerDragMove;      // centre, centre delta
    public static event Action<Vector2> OnTwoFingerDragEnd;                // centre

    private sealed class Finger
    {
        public int Id;
        public Vector2 Start, Position, LastDrag;
        public float DownTime;
        public bool Ending, Moved, Dragging, LongPressed, Shared;
    }

    private static readonly List<Finger> fingers = new List<Finger>();
    private static HashSet<int> finished = new HashSet<int>();   // ids whose ended touch was handled
    private static Finger pairA, pairB;
    private static Vector2 pairStartA, pairStartB, lastCentre;
    private static float startDistance, lastDistance, lastAngle, totalAngle;
    private static bool pinching, rotating, twoFingerDragging;
    private static float lastTapTime;
    private static Vector2 lastTapPosition;
    private static int tapCount;

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        EngineHost.OnFrameStart += Poll;
        EngineHost.OnReset += Reset;
    }

    private static void Reset()
    {
        fingers.Clear();
        finished.Clear();
        pairA = pairB = null;
        pinching = rotating = twoFingerDragging = false;
        tapCount = 0;
        lastTapTime = 0f;
        OnFingerDown = null;
        OnFingerUp = null;
        OnFingerTap = null;
        OnFingerLongPress = null;
        OnFingerDragBegin = null;
        OnFingerDragMove = null;
        OnFingerDragEnd = null;
        OnPinchBegin = null;
        OnPinchMove = null;
        OnPinchEnd = null;
        OnRotationBegin = null;
        OnRotationMove = null;
        OnRotationEnd = null;
        OnTwoFingerDragBegin = null;
        OnTwoFingerDragMove = null;
        OnTwoFingerDragEnd = null;
    }

    private static void Poll()
    {
        // 1. Downs and new positions; a finger no longer reported counts as lifted.
        foreach (Finger f in fingers)
        {
            f.Ending = true;
        }
        HashSet<int> stillFinished = new HashSet<int>();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            bool ending = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
            Finger f = fingers.Find(x => x.Id == touch.fingerId);
            if (f == null)
            {
                if (ending && finished.Contains(touch.fingerId))
                {
                    // The same ended touch reported again: that finger was already lifted.
                    stillFinished.Add(touch.fingerId);
                    continue;
                }
                f = new Finger { Id = touch.fingerId, Start = touch.position, Position = touch.position, DownTime = Time.time };
                fingers.Add(f);
                OnFingerDown?.Invoke(f.Id, f.Position);
                if (fingers.Count > 1)
                {
                    foreach (Finger other in fingers)
                    {
                        EndDrag(other);
                        other.Shared = true;
                    }
                }
            }
            f.Position = touch.position;
            f.Ending = ending;
            f.Moved |= (f.Position - f.Start).magnitude > MoveTolerance;
        }

        finished = stillFinished;

        // 2. Gestures from the current positions.
        if (fingers.Count == 1 && !fingers[0].Shared)
        {
            OneFinger(fingers[0]);
        }
        if (fingers.Count == 2)
        {
            TwoFingers(fingers[0], fingers[1]);
        }
        else
        {
            EndTwoFingers();
        }

        // 3. Ups.
        foreach (Finger f in fingers.FindAll(x => x.Ending))
        {
            if (f == pairA || f == pairB)
            {
                EndTwoFingers();
            }
            EndDrag(f);
            fingers.Remove(f);
            finished.Add(f.Id);
            float held = Time.time - f.DownTime;
            OnFingerUp?.Invoke(f.Id, f.Position, held);
            if (!f.Shared && !f.Moved && !f.LongPressed && held <= TapMaxDuration)
            {
                bool chained = tapCount > 0 && Time.time - lastTapTime <= MultiTapGap
                    && (f.Position - lastTapPosition).magnitude <= MultiTapRadius;
                tapCount = chained ? tapCount + 1 : 1;
                lastTapTime = Time.time;
                lastTapPosition = f.Position;
                OnFingerTap?.Invoke(f.Id, f.Position, tapCount);
            }
        }
    }

    private static void OneFinger(Finger f)
    {
        if (f.Dragging)
        {
            if (f.Position != f.LastDrag)
            {
                Vector2 delta = f.Position - f.LastDrag;
                f.LastDrag = f.Position;
                OnFingerDragMove?.Invoke(f.Id, f.Position, delta);
            }
        }
        else if (f.Moved)
        {
            f.Dragging = true;
            f.LastDrag = f.Position;
            OnFingerDragBegin?.Invoke(f.Id, f.Position, f.Start);
        }
        else if (!f.LongPressed && !f.Ending && Time.time - f.DownTime >= LongPressDuration)
        {
            f.LongPressed = true;
            OnFingerLongPress?.Invoke(f.Id, f.Position);
        }
    }

    private static void EndDrag(Finger f)
    {
        if (f.Dragging)
        {
            f.Dragging = false;
            OnFingerDragEnd?.Invoke(f.Id, f.Position);
        }
    }

    private static void TwoFingers(Finger a, Finger b)
    {
        Vector2 centre = (a.Position + b.Position) * 0.5f;
        float distance = (b.Position - a.Position).magnitude;
        float angle = Mathf.Atan2(b.Position.y - a.Position.y, b.Position.x - a.Position.x) * Mathf.Rad2Deg;
        if (a != pairA || b != pairB)
        {
            EndTwoFingers();
            pairA = a;
            pairB = b;
            pairStartA = a.Position;
            pairStartB = b.Position;
            startDistance = lastDistance = distance;
            lastAngle = angle;
            totalAngle = 0f;
            lastCentre = centre;
            return;
        }
        float turn = Mathf.DeltaAngle(lastAngle, angle);
        totalAngle += turn;
        lastAngle = angle;

        if (twoFingerDragging)
        {
            if (centre != lastCentre)
            {
                Vector2 delta = centre - lastCentre;
                lastCentre = centre;
                OnTwoFingerDragMove?.Invoke(centre, delta);
            }
            return;
        }
        Vector2 moveA = a.Position - pairStartA;
        Vector2 moveB = b.Position - pairStartB;
        if (!pinching && !rotating && moveA.magnitude > MoveTolerance && moveB.magnitude > MoveTolerance
            && Vector2.Dot(moveA.normalized, moveB.normalized) >= SameDirection)
        {
            twoFingerDragging = true;
            OnTwoFingerDragBegin?.Invoke(centre, (pairStartA + pairStartB) * 0.5f);
            lastCentre = centre;
            return;
        }

        if (!pinching && Mathf.Abs(distance - startDistance) >= PinchThreshold)
        {
            pinching = true;
            lastDistance = distance;
            OnPinchBegin?.Invoke(a.Position, b.Position);
        }
        else if (pinching && distance != lastDistance)
        {
            float delta = distance - lastDistance;
            lastDistance = distance;
            OnPinchMove?.Invoke(a.Position, b.Position, delta);
        }

        if (!rotating && Mathf.Abs(totalAngle) >= RotationThreshold)
        {
            rotating = true;
            OnRotationBegin?.Invoke(a.Position, b.Position);
        }
        else if (rotating && turn != 0f)
        {
            OnRotationMove?.Invoke(a.Position, b.Position, turn);
        }
    }

    private static void EndTwoFingers()
    {
        if (pairA == null)
        {
            return;
        }
        Vector2 a = pairA.Position, b = pairB.Position;
        pairA = pairB = null;
        if (pinching)
        {
            pinching = false;
            OnPinchEnd?.Invoke(a, b);
        }
        if (rotating)
        {
            rotating = false;
            OnRotationEnd?.Invoke(a, b, totalAngle);
        }
        if (twoFingerDragging)
        {
            twoFingerDragging = false;
            OnTwoFingerDragEnd?.Invoke((a + b) * 0.5f);
        }
    }
}
