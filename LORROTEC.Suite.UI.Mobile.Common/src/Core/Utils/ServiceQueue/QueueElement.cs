/*
 * Stores a queued item as a QUEUE_LIST row whose JOBJECT column holds the item as JSON. An element
 * comes from a live object, which is either serialized at once or held until Serialize runs, or
 * from a stored row whose fields are copied. GetObject reverses this: it returns the held object
 * while JOBJECT is empty, and otherwise tries a typed read, then a plain JObject, then the raw
 * string.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils.ServiceQueue
{
    using System;
    using System.IO;
    using static LORROTEC.Suite.Services.Common.Utils.SQLiteDB;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;


    public class QueueElement : QUEUE_LIST
    {

        private NewtonsoftJsonSerializer serializer = new NewtonsoftJsonSerializer();
        private object objectToSerialize;

        public QueueElement() : base() { }


        /// <summary>
        /// Serializes at once, so JOBJECT is filled before the row is stored.
        /// </summary>
        public QueueElement(object element) : this()
        {
            JOBJECT = serializer.Serialize(element);
            CREATION_DATE = DateTime.Now;
        }

        /// <summary>
        /// Holds the object unserialized, so JOBJECT stays empty until Serialize or SetObject with
        /// serialize true runs. GetObject still returns the held object in the meantime.
        /// </summary>
        public QueueElement(object element, string description)
        {
            objectToSerialize = element;
            DESCRIPTION = description;
            CREATION_DATE = DateTime.Now;
            IS_SENDING = false;
            SENT_ATTEMPT_COUNT = 0;
        }

        /// <summary>
        /// Rebuilds an element from a stored row. objectToSerialize stays null, so GetObject
        /// depends only on the copied JOBJECT.
        /// </summary>
        public QueueElement(QUEUE_LIST item)
        {
            ID_OBJECT = item.ID_OBJECT;
            IS_SENDING = item.IS_SENDING;
            SENT_ATTEMPT_COUNT = item.SENT_ATTEMPT_COUNT;
            JOBJECT = item.JOBJECT;
            ID_OPERATOR = item.ID_OPERATOR;
            CREATION_DATE = item.CREATION_DATE;
            DESCRIPTION = item.DESCRIPTION;
        }

        public object GetObject()
        {

            if (string.IsNullOrEmpty(JOBJECT))
            {
                if (objectToSerialize != null)
                {
                    return objectToSerialize;
                }

                return null;
            }
            try
            {
                // Auto reads the $type entries that the nested serializer writes on every object,
                // so the original concrete class is recreated instead of a JObject.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto
                };
              
                return JsonConvert.DeserializeObject(JOBJECT.ToString(), settings);
                
            }
            catch
            {
            }


            // This runs only when the typed read throws. JObject.Parse gives an untyped tree, and
            // if the text is not a JSON object either, the raw string is returned, so callers must
            // check the result's type.
            try
            {
                if (serializer == null)
                {
                    serializer = new NewtonsoftJsonSerializer();
                }
                return serializer.Deserialize(JOBJECT.ToString());
                
            }
            catch (Exception)
            {
            }
            return JOBJECT;
        }

        public void SetObject(object element, bool serialize)
        {
            objectToSerialize = element;
            if (serialize)
            {
                Serialize();
            }
        }

        /// <summary>
        /// Does nothing while no object is held, so any earlier JOBJECT is left as it was.
        /// </summary>
        public void Serialize()
        {
            if (objectToSerialize != null)
                JOBJECT = serializer.Serialize(objectToSerialize);

        }

        internal class NewtonsoftJsonSerializer
        {
            private JsonSerializer serializer;

            public NewtonsoftJsonSerializer()
            {
                // Leaves out nulls and default values, writes a $type with the full assembly name
                // on every object, and writes dates in the \/Date(ms)\/ form.
                serializer = new JsonSerializer
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    TypeNameHandling = TypeNameHandling.All,
                    DefaultValueHandling = DefaultValueHandling.Ignore,
					ObjectCreationHandling = ObjectCreationHandling.Replace,
					PreserveReferencesHandling = PreserveReferencesHandling.None,
					ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
					TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Full,
					DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
                };
            }
            public string Serialize(object obj)
            {
				
					using (StringWriter sw = new StringWriter())
						{
						   using (var writer = new JsonTextWriter(sw))
						  {
							serializer.Serialize(writer, obj);
							return sw.ToString();
						   }
						}
            }

            public object Deserialize(string content, Type type)
            {
                using (StringReader sr = new StringReader(content))
                using (var reader = new JsonTextReader(sr))
                {
                    return serializer.Deserialize(reader, type);
                }
            }

            /// <summary>
            /// Ignores the configured settings and throws when the top-level JSON is not an object,
            /// such as an array.
            /// </summary>
            public object Deserialize(string json)
            {
                return JObject.Parse(json);
            }
        }
    }
}
