/*
 * Answers group membership questions over GroupData records, each pairing a typist id with a group
 * id. Records come from GroupData objects or from DataRows. Queries filter by typist id and
 * compare group ids. The sequence stays lazy: the DataRow constructor and the Add methods chain
 * Select and Concat, so rows are converted again on every enumeration. ListGroups and
 * ListGroupsAsList return -1 when a typist has no groups.
 */
namespace DrabeTia.Client.HelperMethods
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;


    public class GroupHelper
    {
        private IEnumerable<GroupData> groups;

        public GroupHelper(IEnumerable<GroupData> groups)
        {
            this.groups = groups;
        }

        public GroupHelper(IEnumerable<DataRow> groups)
        {
            // Deferred: GroupData objects are rebuilt from the rows each time the sequence is
            // enumerated.
            this.groups = groups.Select(row => new GroupData(row));
        }
        public GroupHelper()
        {
            this.groups = new List<GroupData>();
        }

        public IEnumerable<GroupData> GetTypistGroups(int typistId)
        {
            return this.groups.Where(data => data.TypistId.Equals(typistId));
        }

        public IDictionary<int, bool> GetTypistGroupsAsDictionary(int typistId)
        {
            var typistGroups = new Dictionary<int, bool>();
            foreach (var item in this.groups)
            {
                // Dictionary.Add throws ArgumentException if the same typist appears twice in one
                // group.
                if (item.TypistId == typistId) typistGroups.Add(item.GroupId, true);
            }
            return typistGroups;
        }

        public bool AreInSameGroup(int typistA, int typistB)
        {
            var typistAGroups = this.GetTypistGroups(typistA);
            var typistBGroups = this.GetTypistGroups(typistB);
            if (typistAGroups == null) return false;
            if (typistBGroups == null) return false;

            // True when any group id is shared. A typist in {3, 5} and one in {5, 7} share 5, so
            // the result is true.
            var areInSameGroup = typistAGroups.Any(data => typistBGroups.Any(groupData => groupData.GroupId.Equals(data.GroupId)));

            return areInSameGroup;
        }

        public bool IsInGroup(int typistId, int groupId)
        {
            return this.GetTypistGroups(typistId).Any(group => group.GroupId == groupId);
        }

        public override string ToString()
        {
            var group = "";
            foreach (var item in this.groups)
            {
                // Each record becomes "group, typist" on its own line.
                group += string.Format("{0}, {1} \n", item.GroupId, item.TypistId);
            }

            return group;
        }

        /// <summary>
        /// Comma-joined group ids: groups 3 and 5 give "3,5", and no groups give "-1".
        /// </summary>
        public string ListGroups(int currentUserId)
        {
            var groups = "";
            var typistGroups = this.GetTypistGroups(currentUserId);
            foreach (var item in typistGroups)
            {
                groups = groups + item.GroupId + ",";
            }

            if (groups.Length == 0)
            {
                groups = "-1";
            }
            else
            {
                groups = groups.TrimEnd(',');
            }

            return groups;
        }

        public List<int> ListGroupsAsList(int currentUserId)
        {
            var groups = new List<int>();
            var typistGroups = this.GetTypistGroups(currentUserId);
            foreach (var item in typistGroups)
            {
                groups.Add(item.GroupId);
            }

            if (groups.Count == 0)
            {
                // -1 stands in for an empty list, matching ListGroups.
                groups.Add(-1);
            }

            return groups;
        }

        public IEnumerable<GroupData> GetGroups()
        {
            return this.groups;
        }

        public void AddGroups(IEnumerable<GroupData> groupData)
        {
            // Concat defers, so each add wraps the previous sequence in another layer read at
            // query time.
            this.groups = this.groups.Concat(groupData);
        }

        public void AddGroup(GroupData groupData)
        {
            this.groups = this.groups.Concat(new GroupData[] { groupData });
        }

        public void AddGroups(IEnumerable<DataRow> groupData)
        {
            this.groups = this.groups.Concat(groupData.Select(row => new GroupData(row)));
        }
    }
}
