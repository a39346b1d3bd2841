/*
 * Collects text items in insertion order; the list is never copied, so Items exposes it directly
 * and appending one object to another shares the other's item references.
 */
using System.Collections.Generic;

namespace ClpCore.Dimensions
{
 /// <summary>Represents a sequence of text and images.</summary>
 public class BDPreformattedText
 {
  private readonly List<NotatedTextItem> _items = new List<NotatedTextItem>();

  public BDPreformattedText()
  {
  }

  public void Add(NotatedTextItem item)
  {
   _items.Add(item);
  }

  public List<NotatedTextItem> Items {
   get {
    return _items;
   }
  }

  public void Add(BDPreformattedText other)
  {
   _items.AddRange(other.Items);
  }
 }
}
