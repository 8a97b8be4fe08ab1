/*
 * Wraps one read-only flag. The static constructor builds two shared instances, ReadOnly and
 * NotReadOnly, once, so callers can reuse them instead of making new tags.
 */
namespace Talnelia.Revit
{
  public class CellTag
  {
    private bool m_readOnly;

    public CellTag(bool readOnly)
    {
      m_readOnly = readOnly;
    }

    static CellTag()
    {
      s_readOnly = new CellTag(true);
      s_notReadOnly = new CellTag(false);
    }

    public bool IsReadOnly
    {
      get
      {
        return m_readOnly;
      }
      set
      {
        m_readOnly = value;
      }
    }

    #region static members
    private static CellTag s_readOnly;
    private static CellTag s_notReadOnly;

    public static CellTag ReadOnly { get { return s_readOnly; } }
    public static CellTag NotReadOnly { get { return s_notReadOnly; } }
    #endregion // static members
  }
}
