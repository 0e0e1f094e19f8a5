/*
 * Declares two WCF service contracts with no implementation here: one takes a file name and a text
 * stream and returns boolean results, the other takes words and a file name and returns text as a
 * string.
 */
namespace EVNELOR.Contract {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.IO;

    [ServiceContract]
    public interface IEvnelorContract {
        [OperationContract]
        void SetCheckedFileName(string filename);

        [OperationContract]
        bool TryCheckAsync(MemoryStream text);

        /// <summary>
        /// Returning Task&lt;bool&gt; makes this a task-based asynchronous WCF operation that a
        /// client can await.
        /// </summary>
        [OperationContract]
        Task<bool> WaitAsync();
    }

    [ServiceContract]
    public interface ISyuseiContract {
        [OperationContract]
        void Replace(string beforeWord, string afterWord, bool addUnderline);
        [OperationContract]
        void ActivateWindow(string filename);
        [OperationContract]
        void SearchAndHitHilight(string searchWord, string hilightedWord);
        [OperationContract]
        void HitHilight(string word);
        [OperationContract]
        void Search(string word);
        [OperationContract]
        string GetText();
    }
}
