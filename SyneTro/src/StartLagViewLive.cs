/*
 * Holds start-lag fields for the live view. The constructor sets both id strings to empty, nr to
 * zero and dato to the local time at construction, and leaves rangId and ovVariant at zero.
 */
using System;

namespace SyneTro;

public class StartLagViewLive {
  public int Id { get; set; }
  public string instanceId { get; set; }
  public string inrxId { get; set; }
  public int nr { get; set; }
  public DateTime dato { get; set; }
  public int rangId { get; set; }
  public int ovVariant { get; set; }

  public StartLagViewLive() {
    instanceId = string.Empty;
    inrxId = string.Empty;
    nr = 0;
    dato = DateTime.Now;
  }
}
