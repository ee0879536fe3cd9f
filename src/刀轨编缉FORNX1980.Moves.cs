/*
 * Finds neighbouring cutting moves in a toolpath stored as loop cuts, which hold areas, which hold
 * leas, which hold event lines. A move is an event line whose linepoi is set. The before and after
 * lookups step to the adjacent area or loop cut in this.loopCuts and take the first or last move
 * there. At either end of the list they fall back to the current item's own boundary move. Height
 * helpers take the highest endpoint Z of those boundary moves, and the remaining methods rebuild
 * dictionaries in key order, run a gouge check on one operation and print a path's events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NXOpen;
using NXOpen.CAM;
using NXOpen.GeometricUtilities;
using NXOpen.Features;
using NXOpen.UF;
using NXOpen.Preferences;
using NXOpen.Display;
using NXOpen.Utilities;
using NXOpen.BlockStyler;

public partial class 刀轨编缉FORNX1980 {
  /// <summary>
  /// The next area in the same loop cut supplies its first lea's first move. For the last area the
  /// call passes to the Loopcut overload, so the result comes from the next cut or, for the final
  /// cut, from this cut's own last move.
  /// </summary>
  public EVENTLINE GetAfterMove(LoopArea area)
  {
    LoopArea loopArea;
    int count;
    EVENTLINE eventline2;
    loopArea = area;
    int num1 = loopArea.loopcut.areas.IndexOf(loopArea);
    count = loopArea.loopcut.areas.Count;
    bool flag = num1 == count - 1;
    EVENTLINE leaFistMove;
    if (!flag)
    {
      loopArea = loopArea.loopcut.areas[num1 + 1];
      leaFistMove = this.GetLeaFistMove(loopArea.leas[0]);
      eventline2 = leaFistMove;
    }
    else
      eventline2 = this.GetAfterMove(area.loopcut);
    return eventline2;
  }

  /// <summary>
  /// The first cut has no predecessor, so its own first move is returned. A cut missing from
  /// loopCuts gives IndexOf -1, and indexing at -2 throws.
  /// </summary>
  public EVENTLINE GetBeforMove(Loopcut cut)
  {
    int num = this.loopCuts.IndexOf(cut);
    bool flag = num == 0;
    EVENTLINE areaLastMove;
    if (!flag)
    {
      cut = this.loopCuts[num - 1];
      int count = cut.areas.Count;
      areaLastMove = this.GetAreaLastMove(cut.areas[count - 1]);
    }
    else
      areaLastMove = this.GetAreaFistMove(cut.areas[0]);
    return areaLastMove;
  }

  /// <summary>
  /// The last cut has no successor, so its own last move is returned. Both branches can yield null
  /// when the chosen lea has no event with linepoi.
  /// </summary>
  public EVENTLINE GetAfterMove(Loopcut cut)
  {
    Loopcut loopcut;
    int num;
    EVENTLINE areaLastMove;
    EVENTLINE eventline2;
    num = this.loopCuts.IndexOf(cut);
    EVENTLINE eventline1;
    if (num != this.loopCuts.Count - 1)
    {
      loopcut = this.loopCuts[num + 1];
      eventline1 = this.GetAreaFistMove(loopcut.areas[0]);
      areaLastMove = eventline1;
    }
    else
    {
      eventline1 = this.GetAreaLastMove(cut.areas[cut.areas.Count - 1]);
      areaLastMove = eventline1;
    }
    eventline2 = areaLastMove;
    return eventline2;
  }

  /// <summary>
  /// Only the first lea is scanned, and the result is null if none of its events has linepoi. An
  /// area with no leas throws.
  /// </summary>
  public EVENTLINE GetAreaFistMove(LoopArea area)
  {
    LoopArea loopArea = area;
    EVENTLINE eventline1 = (EVENTLINE) null;
    foreach (EVENTLINE leaevene in loopArea.leas[0].leaevens)
    {
      if (leaevene.linepoi != null)
      {
        eventline1 = leaevene;
        break;
      }
    }
    EVENTLINE eventline2 = eventline1;
    return eventline2;
  }

  /// <summary>
  /// The last lea is searched from its final event backwards, so the latest move is found first, or
  /// null if none exists.
  /// </summary>
  public EVENTLINE GetAreaLastMove(LoopArea area)
  {
    EVENTLINE eventline1 = (EVENTLINE) null;
    LoopArea loopArea = area;
    LoopLea[] leas = loopArea.leas.ToArray();
    int count = loopArea.leas.Count;
    LoopLea loopLea = leas[count - 1];
    int index = loopLea.leaevens.Count - 1;
    while (index >= 0)
    {
      if (loopLea.leaevens[index].linepoi != null)
      {
        eventline1 = loopLea.leaevens[index];
        break;
      }
      checked { --index; }
    }
    EVENTLINE eventline2 = eventline1;
    return eventline2;
  }

  /// <summary>
  /// Both boundary moves are dereferenced, so a lea without any move throws. Example: first
  /// endpoint Z 5 and last endpoint Z 12 give 12.
  /// </summary>
  public double GetLeaMoveHei(LoopLea lea)
  {
    LoopLea loopLea;
    EVENTLINE leaFistMove;
    EVENTLINE leaLastMove;
    double num3;
    loopLea = lea;
    leaFistMove = this.GetLeaFistMove(loopLea);
    EVENTLINE eventline = leaFistMove;
    leaLastMove = this.GetLeaLastMove(loopLea);
    if (eventline.linepoi.endpoint.Z > leaLastMove.linepoi.endpoint.Z)
      num3 = eventline.linepoi.endpoint.Z;
    else
      num3 = leaLastMove.linepoi.endpoint.Z;
    double num4 = num3;
    return num4;
  }

  /// <summary>
  /// The running maximum starts at double.MinValue, so an empty array returns double.MinValue.
  /// Example: leas with boundary Z values (3, 8) and (10, 4) give 10.
  /// </summary>
  public double GetLeaMoveHei(LoopLea[] leas)
  {
    LoopLea[] loopLeaArray = leas;
    double num1 = double.MinValue;
    int index = 0;
    while (index < loopLeaArray.Length)
    {
      LoopLea lea = loopLeaArray[index];
      EVENTLINE leaFistMove = this.GetLeaFistMove(lea);
      EVENTLINE leaLastMove = this.GetLeaLastMove(lea);
      num1 = num1 > leaLastMove.linepoi.endpoint.Z ? num1 : leaLastMove.linepoi.endpoint.Z;
      num1 = num1 > leaFistMove.linepoi.endpoint.Z ? num1 : leaFistMove.linepoi.endpoint.Z;
      checked { ++index; }
    }
    double num2 = num1;
    return num2;
  }

  public EVENTLINE GetLeaFistMove(LoopLea lea)
  {
    LoopLea loopLea = lea;
    EVENTLINE eventline1 = (EVENTLINE) null;
    foreach (EVENTLINE leaevene in loopLea.leaevens)
    {
      if (leaevene.linepoi != null)
      {
        eventline1 = leaevene;
        break;
      }
    }
    EVENTLINE eventline2 = eventline1;
    return eventline2;
  }

  public EVENTLINE GetLeaLastMove(LoopLea lea)
  {
    EVENTLINE eventline1 = (EVENTLINE) null;
    LoopLea loopLea = lea;
    int index = loopLea.leaevens.Count - 1;
    while (index >= 0)
    {
      if (loopLea.leaevens[index].linepoi != null)
      {
        eventline1 = loopLea.leaevens[index];
        break;
      }
      checked { --index; }
    }
    EVENTLINE eventline2 = eventline1;
    return eventline2;
  }

  /// <summary>
  /// OrderBy sorts ascending by key, and ToDictionary fills a new dictionary in that order. Through
  /// ref the caller's variable is rebound to it, while other references keep seeing the old
  /// instance.
  /// </summary>
  public static void Sort(ref Dictionary<int, LoopLea> dic)
  {
    IOrderedEnumerable<KeyValuePair<int, LoopLea>> source1 = dic.OrderBy(pair => pair.Key);
    dic = source1.ToDictionary(pair => pair.Key, pair => pair.Value);
  }

  public static void Sort(ref Dictionary<int, LoopArea> dic)
  {
    IOrderedEnumerable<KeyValuePair<int, LoopArea>> source = dic.OrderBy(pair => pair.Key);
    dic = source.ToDictionary(pair => pair.Key, pair => pair.Value);
  }

  /// <summary>
  /// The gouge check builder is created on workPart's CAM setup for a one-element array holding the
  /// operation. Both stop flags are set false before the commit, and the builder is destroyed
  /// afterwards.
  /// </summary>
  public void Gove(NXOpen.CAM.CAMObject oper)
  {
    CAMObject[] objects = new CAMObject[1];
    objects[0] = oper;
    GougeCheckBuilder gougeCheckBuilder = (GougeCheckBuilder) CreateGougeCheckBuilder5(GetCamSetup(workPart), objects);
    SetStopWhenLimitReached(gougeCheckBuilder, false);
    SetPauseOnFirstGouge(gougeCheckBuilder, false);
    CommitBuilder(gougeCheckBuilder);
    DestroyBuilder(gougeCheckBuilder);
  }

  /// <summary>
  /// The count and the first event's handle are printed before the loop, so the first handle
  /// appears twice.
  /// </summary>
  public void printpath(NXOpen.CAM.Path path)
  {
    this.Print("--------------------开始路径分析-------------------\n");
    int eventCount = GetToolpathEventCount(path);
    this.Print(eventCount.ToString());
    PathEvent pathEvent = (PathEvent) GetFirstEvent4(path);
    this.Print(pathEvent.Handle.ToString());
    while (true)
    {
      string Message2 = pathEvent.Handle.ToString();
      this.Print(Message2);
      CamPathToolpathEventType toolpathEventType = GetToolpathEventType5(path, pathEvent);
      bool flag1 = toolpathEventType == CamPathToolpathEventType.Motion;
      // Motion events print their motion type, and all other events print a fixed resolved text.
      if (flag1)
      {
        CamPathMotionType motionType;
        CamPathMotionShapeType motionShapeType;
        path.IsToolpathEventAMotion(pathEvent, out motionType, out motionShapeType);
        string Message3 = motionType.ToString();
        this.Print(Message3);
      }
      else
        this.Print((string) ResolveTag(3288));
      // The last-event test runs after advancing, so the event it flags is not printed.
      pathEvent = (PathEvent) GetNextPathEvent(pathEvent);
      bool flag2 = IsLastEvent2(path, pathEvent);
      if (flag2)
      {
        this.Print("--------------------没有下一个路径-------------------\n");
        break;
      }
    }
  }
}
