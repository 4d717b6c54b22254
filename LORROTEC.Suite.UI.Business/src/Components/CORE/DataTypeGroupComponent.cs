/*
 * Resolves named data type groups, optionally tied to a reference type and value, and either
 * returns their data type entries or deletes them. The read methods look for a group matching the
 * reference first and fall back to the generic group of the same name. A group with a parent is
 * merged with the parent's entries, and the child's entry wins for the same IdDataType. The
 * queryDatabase flag switches the group source between GetAllDataTypeGroup and
 * GetDataTypeGroupFilter with includeParent. GetDataTypes projects GetDataTypeInGroup's result,
 * and the name-based delete resolves a group and hands it to the object-based delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using System.Data;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    public class DataTypeGroupComponent
    {
        /// <summary>
        /// Returns the entries of one group with inherited entries merged in. When no group matches
        /// the name, it returns the empty list created below.
        /// </summary>
        public static List<OpDataTypeInGroup> GetDataTypeInGroup(IDataProvider dataProvider, string dataTypeGroupName, int? ReferenceType = null, long? ReferenceValue = null, bool queryDatabase = false)
        {
            List<OpDataTypeInGroup> result = new List<OpDataTypeInGroup>();
            List<OpDataTypeInGroup> resultParent = new List<OpDataTypeInGroup>();
            OpDataTypeGroup dataTypeGroup = null;

            // A referenced lookup needs both reference parts. If only one of them is supplied, it
            // is ignored and the generic group with no reference type and no reference value is
            // sought.
            if (!ReferenceType.HasValue || !ReferenceValue.HasValue)
            {
                if (!queryDatabase)
                    dataTypeGroup = dataProvider.GetAllDataTypeGroup().Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null);
                else
                    dataTypeGroup = dataProvider.GetDataTypeGroupFilter(includeParent: true).Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null);
            }
            else
            {
                // List.Find returns the first match. If several groups share the name and
                // reference, the one earliest in the provider's list is used.
                if (!queryDatabase)
                    dataTypeGroup = dataProvider.GetAllDataTypeGroup().Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType && ReferenceValue.HasValue && Convert.ToInt64(w.ReferenceValue) == ReferenceValue.Value);
                else
                    dataTypeGroup = dataProvider.GetDataTypeGroupFilter(includeParent: true).Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType && ReferenceValue.HasValue && Convert.ToInt64(w.ReferenceValue) == ReferenceValue.Value);

                if (dataTypeGroup == null)
                {
                    //Caso não ache nenhum grupo para o valor de referência informado
                    //ele tenta pegar o grupo com esse nome e nenhum valor na referência
                    if (!queryDatabase)
                        dataTypeGroup = dataProvider.GetAllDataTypeGroup().Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null);
                    else
                        dataTypeGroup = dataProvider.GetDataTypeGroupFilter(includeParent: true).Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null);
                }
            }

            // Caso não tenha nenhum resultado retorno o resultado vazio
            if (dataTypeGroup == null)
                return result;

            //Busco todas as definições de data types para esse grupo
            result = dataProvider.GetDataTypeInGroup(dataTypeGroup.IdDataTypeGroup, queryDatabase);

            //Caso essa configuração herde de outra configuração faço um merge entre as duas, sendo
            //que as configurações do grupo atual tem mais prioridade em relação as do grupo
            //herdado.
            if (dataTypeGroup.IdParentGroup != null)
            {
                //Recupero o grupo herdado
                resultParent = dataProvider.GetDataTypeInGroup(dataTypeGroup.IdParentGroup.Value, queryDatabase);

                // The child's entries overlay the parent list. An entry with a matching IdDataType
                // is replaced in place, which keeps the parent's order, and new ones are appended.
                // For example, parent [A,B,C] and child [B',D] give [A,B',C,D].
                foreach (OpDataTypeInGroup item in result)
                {
                    OpDataTypeInGroup search = resultParent.Find(w => w.IdDataType == item.IdDataType);
                    if (search != null)
                    {
                        int indexToReplace = resultParent.IndexOf(search);
                        resultParent.Remove(search);
                        resultParent.Insert(indexToReplace, item);
                    }
                    else
                        resultParent.Add(item);
                }

                // The merged parent list is returned, not result, because the overlay was built
                // inside resultParent.
                return resultParent;
            }

            return result;
        }

        /// <summary>
        /// Unlike GetDataTypeInGroup, this returns every group with the name and reference type,
        /// whatever its reference value, so it can yield several groups. The fallback collects the
        /// generic groups with that name.
        /// </summary>
        public static List<OpDataTypeGroup> GetDataTypeGroup(IDataProvider dataProvider, string dataTypeGroupName, int ReferenceType, bool queryDatabase = false)
        {
            List<OpDataTypeGroup> result = null;

            if (!queryDatabase)
                result = dataProvider.GetAllDataTypeGroup().Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType).ToList();
            else
                result = dataProvider.GetDataTypeGroupFilter(includeParent: true).Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType).ToList();

            // When no group matches the reference type, the search falls back to the generic
            // group with this name.
            if (result == null || result.Count == 0)
            {
                //Caso não ache nenhum grupo para o valor de referência informado
                //ele tenta pegar o grupo com esse nome e nenhum valor na referência
                if (!queryDatabase)
                    result = dataProvider.GetAllDataTypeGroup().Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null).ToList();
                else
                    result = dataProvider.GetDataTypeGroupFilter(includeParent: true).Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null).ToList();
            }

            // Caso não tenha nenhum resultado retorno o resultado vazio
            if (result == null)
                return new List<OpDataTypeGroup>();

            return result;
        }

        /// <summary>
        /// Finds the data types shared by the groups that match the reference values, then overlays
        /// them on their parents' data types. Groups are always read through GetAllDataTypeGroup
        /// here.
        /// </summary>
        public static List<OpDataType> GetCommonDataTypes(IDataProvider dataProvider, string dataTypeGroupName, int ReferenceType, long[] ReferenceValues)
        {
            List<OpDataType> result = new List<OpDataType>();
            List<OpDataTypeInGroup> dataTypeGroup;
            List<OpDataTypeGroup> dataGroups = null;

            // A null or empty ReferenceValues array widens the search to every group of the
            // reference type, whatever its reference value.
            if (ReferenceValues != null && ReferenceValues.Length > 0)
                dataGroups = dataProvider.GetAllDataTypeGroup().Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType && w.ReferenceValue != null && ReferenceValues.Contains(Convert.ToInt64(w.ReferenceValue))).ToList();
            else
                dataGroups = dataProvider.GetAllDataTypeGroup().Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType).ToList();

            // This fallback only requires a null reference type, not also a null reference value
            // as the other methods do.
            if (dataGroups == null || dataGroups.Count == 0)
                dataGroups = dataProvider.GetAllDataTypeGroup().Where(w => w.Name == dataTypeGroupName && w.IdReferenceType == null).ToList();

            if (dataGroups == null || dataGroups.Count == 0)
                return result;

            // The entries of all matched groups are fetched in a single call, so entries from
            // different groups end up in one list.
            dataTypeGroup = dataProvider.GetDataTypeInGroup(dataGroups.Select(q => q.IdDataTypeGroup).ToArray());
            
            // With several groups, a data type is kept when its IdDataType occurs in more than one
            // entry. For groups {A,B}, {B,C} and {C}, the result is B and C, because each occurs
            // twice, while A is dropped. A single group keeps all its types.
            if (dataGroups.Count > 1)
                result = dataTypeGroup.GroupBy(q => q.IdDataType).Where(q => q.Count() > 1).Select(q => q.First().DataType).ToList(); //Sem este filtro se as duas configurações possuirem o mesmo data type, ele aparecerá duas vezes (comportameno para banco de dados ruim)
            else
                result = dataTypeGroup.Select(q => q.DataType).ToList();

            //Caso todos os grupos retornados não herdam de nenhum outro grupo retorna a lista atual
            if (dataGroups.All(q => !q.IdParentGroup.HasValue))
                return result;

            List<OpDataType> resultParent = new List<OpDataType>();
            // Parent ids come only from groups that have one and are taken once each. The parents'
            // data types pass through Distinct keyed on IdDataType before the same overlay used in
            // GetDataTypeInGroup.
            resultParent = dataProvider.GetDataTypeInGroup(dataGroups.Where(q => q.IdParentGroup.HasValue).Select(q => q.IdParentGroup.Value).Distinct().ToArray()).Select(q => q.DataType).Distinct(q => q.IdDataType).ToList();

            // The overlay only replaces or appends, so a parent's data type stays in the output
            // even when the filter above dropped it from result.
            foreach (OpDataType item in result)
            {
                OpDataType search = resultParent.Find(w => w.IdDataType == item.IdDataType);
                if (search != null)
                {
                    int indexToReplace = resultParent.IndexOf(search);
                    resultParent.Remove(search);
                    resultParent.Insert(indexToReplace, item);
                }
                else
                    resultParent.Add(item);
            }

            return resultParent;
        }

        /// <summary>
        /// Relies on the default queryDatabase of false, so the group is always resolved through
        /// GetAllDataTypeGroup.
        /// </summary>
        public static List<OpDataType> GetDataTypes(IDataProvider dataProvider, string dataTypeGroupName, int? ReferenceType = null, long? ReferenceValue = null)
        {
            return GetDataTypeInGroup(dataProvider, dataTypeGroupName, ReferenceType, ReferenceValue).Select(d => d.DataType).ToList();
        }


        /// <summary>
        /// Deletes every entry first, then the groups returned by the filter, then the target
        /// group. Entries go before any group so that no entry outlives the group it belongs to.
        /// </summary>
        public static void DeleteDataTypeGroup(IDataProvider dataProvider, OpDataTypeGroup dataTypeGroupToRemove)
        {
            List<OpDataTypeGroup> dataGroups = null;

            // The target's id is passed to the filter inside an id array, under a serializable
            // isolation level. The groups this returns are deleted along with the target.
            dataGroups = dataProvider.GetDataTypeGroupFilter(true, true, false, null, null, null, null, new int[] { dataTypeGroupToRemove.IdDataTypeGroup }, null, null, true, IsolationLevel.Serializable, 0);

            List<OpDataTypeInGroup> dataTypeInGroup = dataProvider.GetDataTypeInGroup(dataGroups.Select(s => s.IdDataTypeGroup).ToArray());
            // The target's own entries are fetched separately and appended, so they are deleted
            // even when the filter does not return the target itself.
            dataTypeInGroup.AddRange(dataProvider.GetDataTypeInGroup(dataTypeGroupToRemove.IdDataTypeGroup));

            foreach (OpDataTypeInGroup item in dataTypeInGroup)
                dataProvider.DeleteDataTypeInGroup(item);

            foreach (OpDataTypeGroup item in dataGroups)
                dataProvider.DeleteDataTypeGroup(item);
            // The target group is removed last, after the groups returned by the filter.
            dataProvider.DeleteDataTypeGroup(dataTypeGroupToRemove);
        }

        /// <summary>
        /// Resolves the group the way GetDataTypeInGroup does, but without the generic fallback.
        /// </summary>
        public static void DeleteDataTypeGroup(IDataProvider dataProvider, string dataTypeGroupName, int? ReferenceType = null, long? ReferenceValue = null)
        {
            OpDataTypeGroup dataTypeGroup = null;

            if (!ReferenceType.HasValue || !ReferenceValue.HasValue)
            {
                dataTypeGroup = dataProvider.GetAllDataTypeGroup().Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == null && w.ReferenceValue == null);
            }
            else
            {
                dataTypeGroup = dataProvider.GetAllDataTypeGroup().Find(w => w.Name == dataTypeGroupName && w.IdReferenceType == ReferenceType && ReferenceValue.HasValue && Convert.ToInt64(w.ReferenceValue) == ReferenceValue.Value);
            }

            // When a reference is given and no group matches it exactly, dataTypeGroup stays null
            // and nothing is deleted, so the generic group of that name is left in place.
            if (dataTypeGroup != null)
                DeleteDataTypeGroup(dataProvider, dataTypeGroup);
        }
    }
}
