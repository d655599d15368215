/*
 * Holds one shared set of player tuning values, reached through Current, with defaults set in the
 * field initializers. Some setters pass the property name and the new value to OnValueChanged
 * before storing it, while others store it directly. Nested attributes hold per-property metadata:
 * a numeric range, an increment, a sort priority and a display name.
 */
using System;
using System.ComponentModel;

public class SROptions
{
  private float _gravityForce = 1.8f;
  private float _holdFallSpeed = 10;
  private int _jumpForce = 6;
  private int _dashForce = 12;
  private float _miniumJump = 0.6f;
  private float _powerJump = 0.8f;
  private float _highPowerJump = 1.6f;
  private float _ultraPowerJump = 2f;
  private float _driftForce = -0.8f;

  public SROptions()
  {
  }

  /// <summary>
  /// Built once when the type initializes, and Current always returns this same instance, though
  /// the public constructor still allows other instances.
  /// </summary>
  private static readonly SROptions _current = new SROptions();

  public static SROptions Current {
    get { return _current; }
  }

  public event SROptionsPropertyChanged PropertyChanged;

  public void OnPropertyChanged(string propertyName)
  {
    // With no subscribers the event field is null, so the call is skipped instead of throwing.
    if (PropertyChanged != null)
      PropertyChanged(this, propertyName);
  }

  /// <summary>
  /// Arguments go in as (min, max), so Min is -1.5 and Max is -0.2, and the default of -0.8 lies
  /// between them.
  /// </summary>
  [Category("Player")]
  [NumberRange(-1.5, -0.2)]
  public float DrifForce
  {
    get { return _driftForce; }
    set {
      // Runs before the assignment, so OnValueChanged is called while the field still holds the
      // old value.
      OnValueChanged("DrifForce", value);
      _driftForce = value;
    }
  }

  [Category("Player")]
  public int DashForce
  {
    get { return _dashForce; }
    set {
      OnValueChanged("DashForce", value);
      _dashForce = value;
    }
  }

  [Category("Player")]
  public float GravityForce
  {
    get { return _gravityForce; }
    set {
      OnValueChanged("GravityForce", value);
      _gravityForce = value;
    }
  }

  public float HoldFallSpeed
  {
    get { return _holdFallSpeed; }
    // Unlike GravityForce, this setter stores the value without calling OnValueChanged.
    set { _holdFallSpeed = value; }
  }

  public int JumpForce
  {
    get { return _jumpForce; }
    set {
      OnValueChanged("JumpForce", value);
      _jumpForce = value;
    }
  }

  public float MiniumJump
  {
    get { return _miniumJump; }
    set { _miniumJump = value; }
  }

  [Category("Player")]
  public float PowerJump
  {
    get { return _powerJump; }
    set {
      OnValueChanged("PowerJump", value);
       _powerJump = value;
    }
  }

  public float HighPowerJump
  {
    get { return _highPowerJump; }
    set { _highPowerJump = value; }
  }

  public float UltraPowerJump
  {
    get { return _ultraPowerJump; }
    set { _ultraPowerJump = value; }
  }


  private void OnValueChanged(string propertyName, object newValue)
  {
  }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class NumberRangeAttribute : Attribute
  {
    /// <summary>
    /// Both bounds are set only by the constructor and are readonly after that.
    /// </summary>
    public readonly double Max;
    public readonly double Min;

    public NumberRangeAttribute(double min, double max)
    {
      this.Min = min;
      this.Max = max;
    }
  }

  [AttributeUsage(AttributeTargets.Property)]
  public sealed class IncrementAttribute : Attribute
  {
    public readonly double Increment;

    public IncrementAttribute(double increment)
    {
      this.Increment = increment;
    }
  }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class SortAttribute : Attribute
  {
    public readonly int SortPriority;

    public SortAttribute(int priority)
    {
      this.SortPriority = priority;
    }
  }

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class DisplayNameAttribute : Attribute
  {
    public readonly string Name;

    public DisplayNameAttribute(string name)
    {
      this.Name = name;
    }
  }
}
