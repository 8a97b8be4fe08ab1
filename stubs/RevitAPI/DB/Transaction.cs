// Stand-in for the Revit API's transactions (Revit is not rebuilt): the in-memory document changes
// only inside a started transaction; a rollback (or disposing a transaction still started) undoes
// what changed in it: parameter values, names, types, phases and the elements created or deleted.
using System;

namespace Autodesk.Revit.DB
{
    public class Transaction : IDisposable
    {
        readonly Document m_Document;
        int m_Mark;
        TransactionStatus m_Status = TransactionStatus.Uninitialized;

        public Transaction(Document document) : this(document, "") { }

        public Transaction(Document document, string name)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
            Name = name;
        }

        public string Name { get; private set; }

        public TransactionStatus Start()
        {
            if (m_Status == TransactionStatus.Started || m_Document.HasScope<Transaction>())
                throw new InvalidOperationException("Starting a new transaction is not permitted: another transaction is started and not ended.");
            if (string.IsNullOrEmpty(Name)) throw new InvalidOperationException("A transaction needs a name.");
            m_Mark = m_Document.OpenScope(this);
            return m_Status = TransactionStatus.Started;
        }

        public TransactionStatus Start(string name)
        {
            Name = name;
            return Start();
        }

        /// <summary>
        /// Commit does no failure processing in this stub and always ends Committed, while Revit's
        /// Commit runs failure handling and can end RolledBack.
        /// </summary>
        public TransactionStatus Commit() => End(false);
        public TransactionStatus RollBack() => End(true);

        TransactionStatus End(bool rollBack)
        {
            if (m_Status != TransactionStatus.Started) throw new InvalidOperationException("The transaction is not started.");
            if (m_Document.InnermostScope != this) throw new InvalidOperationException("A sub-transaction is still open.");
            m_Document.CloseScope(this, m_Mark, rollBack);
            return m_Status = rollBack ? TransactionStatus.RolledBack : TransactionStatus.Committed;
        }

        /// <summary>
        /// Always true here, even after Dispose, unlike Revit, where IsValidObject turns false once
        /// the transaction has been disposed.
        /// </summary>
        public bool IsValidObject => true;

        public void Dispose()
        {
            if (m_Status == TransactionStatus.Started && m_Document.InnermostScope == this) RollBack();
        }
    }

    public class SubTransaction : IDisposable
    {
        readonly Document m_Document;
        int m_Mark;
        TransactionStatus m_Status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public TransactionStatus Start()
        {
            if (m_Status == TransactionStatus.Started || !m_Document.IsModifiable)
                throw new InvalidOperationException("A sub-transaction needs a started transaction.");
            m_Mark = m_Document.OpenScope(this);
            return m_Status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => End(false);
        public TransactionStatus RollBack() => End(true);

        TransactionStatus End(bool rollBack)
        {
            if (m_Status != TransactionStatus.Started || m_Document.InnermostScope != this)
                throw new InvalidOperationException("The sub-transaction is not the innermost one started.");
            m_Document.CloseScope(this, m_Mark, rollBack);
            return m_Status = rollBack ? TransactionStatus.RolledBack : TransactionStatus.Committed;
        }

        public void Dispose()
        {
            if (m_Status == TransactionStatus.Started && m_Document.InnermostScope == this) RollBack();
        }
    }

    /// <summary>Groups transactions: rolling the group back undoes the transactions committed in it.</summary>
    public class TransactionGroup : IDisposable
    {
        readonly Document m_Document;
        int m_Mark;
        TransactionStatus m_Status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) : this(document, "") { }

        public TransactionGroup(Document document, string name)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
            Name = name;
        }

        public string Name { get; private set; }

        public TransactionStatus Start()
        {
            if (m_Status == TransactionStatus.Started || m_Document.IsModifiable)
                throw new InvalidOperationException("A transaction group cannot start inside a transaction.");
            m_Mark = m_Document.OpenScope(this);
            return m_Status = TransactionStatus.Started;
        }

        public TransactionStatus Start(string name)
        {
            Name = name;
            return Start();
        }

        public TransactionStatus Commit() => End(false);
        public TransactionStatus RollBack() => End(true);

        TransactionStatus End(bool rollBack)
        {
            if (m_Status != TransactionStatus.Started || m_Document.InnermostScope != this)
                throw new InvalidOperationException("The group is not started, or a transaction in it is still open.");
            m_Document.CloseScope(this, m_Mark, rollBack);
            return m_Status = rollBack ? TransactionStatus.RolledBack : TransactionStatus.Committed;
        }

        public void Dispose()
        {
            if (m_Status == TransactionStatus.Started && m_Document.InnermostScope == this) RollBack();
        }
    }
}
