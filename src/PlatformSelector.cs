/*
 * Base for components that place platforms: subclasses supply Up, Down and Far offsets and a
 * Probability curve, and this class offers shared random and trajectory helpers. Awake maps each
 * Platform.Position to its inspector-set PositionWeight and caches Character.Instance, so weights
 * must be assigned before Awake runs. Seed draws a fraction biased by Probability, Rand maps it
 * onto a range, and the Formula methods relate x and y on an arc with constant acceleration a.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class PlatformSelector : MonoBehaviour
{
	public string level;

    public Weights weights;
    public Range any;

    protected Character character;
    /// <summary>
    /// Clearance radius used by TrueMin.
    /// </summary>
    protected float radius = 5;
    protected const float EPSILON = 0.002f;

    protected abstract Vector2 Up(float x, float y);
    protected abstract Vector2 Down(float x, float y);
    protected abstract Vector2 Far(float x, float y);
    protected abstract float Probability(float r);

    protected Dictionary<Platform.Position, PositionWeight> positions;

    void Awake()
    {
        positions = new Dictionary<Platform.Position, PositionWeight>();
        positions.Add(Platform.Position.Up, weights.up);
        positions.Add(Platform.Position.Down, weights.down);
        positions.Add(Platform.Position.Far, weights.far);

        character = Character.Instance;
    }

    /// <summary>
    /// Randomly picks a platform whose y plus Height() lies strictly between bounds.min.y and
    /// bounds.max.y; if none fits, returns the one with the smallest absolute Height(), or null for
    /// an empty list.
    /// </summary>
    private static Platform Pick(List<Platform> allPlatforms, float y, Bounds bounds)
    {
        var list = new List<Platform>();
        float min = float.MaxValue;
        Platform pmin = null;

        foreach (var platform in allPlatforms)
        {
            if (Mathf.Abs(platform.Height()) < min) {
                min = Mathf.Abs(platform.Height());
                pmin = platform;
            }
            if (y + platform.Height() > bounds.min.y) {
                if (y + platform.Height() < bounds.max.y) {
                    list.Add(platform);
                }
            }
        }

        if (list.Count <= 0) {
            return pmin;
        }

        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Time is x/vx, so y = vy*t + a*t²/2; vx must be nonzero. Example: x=2, vx=1, vy=3, a=-2 gives
    /// t=2 and y=6-4=2.
    /// </summary>
    protected float FormulaY(float x, float vx, float vy, float a)
    {
        float ivx = 1.0f / vx;
        float time = x * ivx;
        return vy * ivx * x + a * 0.5f * (time * time);
    }

    /// <summary>
    /// Solves a/2*t² + vy*t - y = 0 for t and returns x = vx*t using the plus root; a negative
    /// discriminant gives NaN. Example: y=2, vx=1, vy=3, a=-2 gives sqrt(1)=1 and x=(1-3)/-2=1.
    /// </summary>
    protected float FormulaX1(float y, float vx, float vy, float a)
    {
        if (float.IsNaN(a) || float.IsInfinity(a))
        {
            Debug.Log("FormularX1: A error");
        }
        return (vx * Mathf.Sqrt(2 * a * y + vy * vy) - vx * vy) / a;
    }

    protected float FormulaX2(float y, float vx, float vy, float a)
    {
        if (float.IsNaN(a) || float.IsInfinity(a))
        {
            Debug.Log("FormularX2: A error");
        }
        // The minus root; the same example gives x=-(1+3)/-2=2, matching FormulaY.
        return -(vx * Mathf.Sqrt(2 * a * y + vy * vy) + vx * vy) / a;
    }

    /// <summary>
    /// Up to six candidates c are each accepted with chance Probability(c); if all fail, falls back
    /// to Any(), a uniform value from the any range.
    /// </summary>
    protected float Seed()
    {
        for (int i = 0; i < 6; ++i)
        {
            float c = UnityEngine.Random.value;
            float r = UnityEngine.Random.value;
            float p = Probability(c);
            if (r < p)
            {
                return c;
            }
        }
        return Any();
    }

    protected float Rand(float min, float max)
    {
        // Mathf.Lerp clamps its t, so a Seed outside [0,1] yields min or max.
        return Mathf.Lerp(min, max, Seed());
    }

    /// <summary>
    /// For |h| under radius, raises the horizontal minimum to sqrt(radius²-h²) so the point stays
    /// outside the circle. Example: radius 5, h=3, min 2 gives 4.
    /// </summary>
    protected float TrueMin(float h, float min)
    {
        if (Mathf.Abs(h) < radius)
        {
            return Mathf.Max(min, Mathf.Sqrt(radius * radius - h * h));
        }
        return min;
    }

    private float Any()
    {
        return UnityEngine.Random.Range(any.min, any.max);
    }

    [System.Serializable]
    public class Weights
    {
        public SizeWeight size;
        public PositionWeight up, down, far;
    }

    [System.Serializable]
    public class PositionWeight
    {
        public int up;
        public int down;
        public int far;

        /// <summary>
        /// Cumulative weighted choice over [0, all): below up is Up, below up+down is Down, else
        /// Far. Example: weights 1,2,3 and seed 2 gives Down. All zero picks uniformly.
        /// </summary>
        public Platform.Position Pick()
        {
            int all = this.up + this.down + this.far;
            if (all == 0)
            {
                return (Platform.Position)Random.Range(0, 3);
            }
            int seed = Random.Range(0, all);
            if (seed < this.up)
            {
                return Platform.Position.Up;
            }
            else if (seed < this.up + this.down)
            {
                return Platform.Position.Down;
            }
            else
            {
                return Platform.Position.Far;
            }
        }

        /// <summary>
        /// Turns an all-zero set into equal weights; nonzero sets are left alone.
        /// </summary>
        public void Normalize()
        {
            if (this.up + this.down + this.far == 0)
            {
                this.up = this.down = this.far = 1;
            }
        }
    };

    [System.Serializable]
    public class SizeWeight
    {
        public int largest;
        public int large;
        public int medium;
        public int small;
        public int smallest;

        /// <summary>
        /// Same cumulative scheme, counted from smallest upward. Example: smallest=1, largest=1,
        /// others 0: r=0 gives Smallest, r=1 gives Largest.
        /// </summary>
        public Platform.Size Pick()
        {
            int all = this.largest + this.large + this.medium + this.small + this.smallest;
            if (all == 0)
            {
                return (Platform.Size)UnityEngine.Random.Range(0, 5);
            }
            int r = UnityEngine.Random.Range(0, all);
            if (r < this.smallest) { 
                return Platform.Size.Smallest;
            } else if (r < this.smallest + this.small) {
                return Platform.Size.Small;
            } else if (r < this.smallest + this.small + this.medium) {
                return Platform.Size.Medium;
            } else if (r < this.smallest + this.small + this.medium + this.large) {
                return Platform.Size.Large;
            }
            return Platform.Size.Largest;
        }
    };
}
