/*
 * Carries five flags that each start false, so a new instance reports no issue and no error until
 * a caller sets one.
 */
namespace SyneTro;

public class ResultatViewSwitchStevneResult() {
  public bool kmIssue { get; set; } = false;
  public bool dmIssue { get; set; } = false;
  public bool nmIssue { get; set; } = false;
  public bool ovelseIssue { get; set; } = false;
  public bool error { get; set; } = false;
}
