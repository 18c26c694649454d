/*
 * Classifies the running device from SystemInfo.deviceType, with each comparison testing one
 * DeviceType value or its negation.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the kind of device the application is running on.
  /// </summary>
  [Help(
    "en", "Evaluates the kind of device the application is running on.",
    url: null
  )]
  [Help(
    "es", "Evalúa el tipo de dispositivo en el que se esta ejecutando la aplicación.",
    url: null
  )]
  [AddComponentMenu("GameFlow/Conditions/Device Type")]
  public class DeviceTypeCondition : Condition {

    public enum Comparison {
      IsDesktop,
      IsNotDesktop,
      IsMobile,
      IsNotMobile,
      IsConsole,
      IsNotConsole
    }

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      switch(_comparison) {
      case Comparison.IsDesktop: return SystemInfo.deviceType == DeviceType.Desktop;
      case Comparison.IsNotDesktop: return SystemInfo.deviceType != DeviceType.Desktop;
      // Mobile means DeviceType.Handheld. Because DeviceType also has Unknown, a device can be not
      // desktop, not mobile and not console at once, so IsNotDesktop does not imply IsMobile or
      // IsConsole.
      case Comparison.IsMobile: return SystemInfo.deviceType == DeviceType.Handheld;
      case Comparison.IsNotMobile: return SystemInfo.deviceType != DeviceType.Handheld;
      case Comparison.IsConsole: return SystemInfo.deviceType == DeviceType.Console;
      case Comparison.IsNotConsole: return SystemInfo.deviceType != DeviceType.Console;
      }
      return false;
    }
  }
}
