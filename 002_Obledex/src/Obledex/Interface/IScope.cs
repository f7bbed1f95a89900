using Obledex.Data;
using Obledex.EventArg;
using Obledex.Handler;
using System.Xml;

namespace Obledex.Interface
{
    /// <summary>
    /// scope interface
    /// </summary>
    public interface IScope
    {
        /// <summary>
        /// scope name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// whether this scope is originate
        /// </summary>
        bool IsOriginal { get; }

        /// <summary>
        /// trigger this event when data changed
        /// </summary>
        event ScopeHandler DataChanged;

        /// <summary>
        /// trigger this event when scope started
        /// </summary>
        event ScopeHandler ScopeStarted;

        /// <summary>
        /// trigger this event when scope stopped
        /// </summary>
        event ScopeHandler ScopeStopped;

        /// <summary>
        /// trigger this event when config changed
        /// </summary>
        event ScopeHandler ScopeConfigChanged;

        /// <summary>
        /// clear data
        /// </summary>
        void ClearData();

        /// <summary>
        /// save this scope content to the cscope(XML content)
        /// </summary>
        /// <param name="path"></param>
        void Save(string path);

        /// <summary>
        /// Load the cscope config file
        /// </summary>
        /// <param name="path"></param>
        void Load(string path);

        /// <summary>
        /// set the capacity of this scope
        /// </summary>
        void SetCapacity(int capacity);

        /// <summary>
        /// call when data changed
        /// </summary>
        void OnDataChanged();

        /// <summary>
        /// call when scope started
        /// </summary>
        void OnScopeStart();

        /// <summary>
        /// call when scope stopped
        /// </summary>
        void OnScopeStop();

        /// <summary>
        /// call when scope's config changed
        /// </summary>
        void OnScopeConfigChanged();

        /// <summary>
        /// get channel count
        /// </summary>
        /// <returns></returns>
        int GetChannelCount();

        /// <summary>
        /// get a channel
        /// </summary>
        /// <returns></returns>
        IChannel GetChannel(int channelIndex);

        /// <summary>
        /// get a current channel
        /// </summary>
        /// <returns></returns>
        IChannel GetChannel(string name);

        /// <summary>
        /// add a new channel
        /// </summary>
        /// <param name="channel"></param>
        void AddChannel(IChannel channel);

        /// <summary>
        /// delete a channel at channel index
        /// </summary>
        /// <param name="channelIndex"></param>
        void DeleteChannel(int channelIndex);

        /// <summary>
        /// delete a channel by name
        /// </summary>
        /// <param name="name"></param>
        void DeleteChannel(string name);

        /// <summary>
        /// append the xml element to source
        /// </summary>
        /// <param name="source"></param>
        void AppendXML(XmlElement source);
    }
}
