namespace FOG.Common.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FOG.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенос датасетов в карту.
        /// </summary>
        public static string ADD_MISSING_DATASETS_TASK_NAME {
            get {
                return ResourceManager.GetString("ADD_MISSING_DATASETS_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести датасеты из проекта в карту.
        /// </summary>
        public static string ADD_MISSING_DATASETS_TO_MAP_TASK {
            get {
                return ResourceManager.GetString("ADD_MISSING_DATASETS_TO_MAP_TASK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проставление обязательных для передачи данных.
        /// </summary>
        public static string ADD_MISSING_FIELDS_TASK_NAME {
            get {
                return ResourceManager.GetString("ADD_MISSING_FIELDS_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Додати об&apos;єкти.
        /// </summary>
        public static string ADD_NEW_OBJECTS {
            get {
                return ResourceManager.GetString("ADD_NEW_OBJECTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Додати об&apos;єкти ініціаторів підтоплення.
        /// </summary>
        public static string ADD_NEW_OBJECTS_TOOLTIP {
            get {
                return ResourceManager.GetString("ADD_NEW_OBJECTS_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновление пространственных индексов.
        /// </summary>
        public static string ADJUSTING_SPATIAL_INDEX {
            get {
                return ResourceManager.GetString("ADJUSTING_SPATIAL_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на все.
        /// </summary>
        public static string ALL {
            get {
                return ResourceManager.GetString("ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All Files (*.*).
        /// </summary>
        public static string ALL_FILES_FILTER_NAME {
            get {
                return ResourceManager.GetString("ALL_FILES_FILTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All items&gt;&gt;.
        /// </summary>
        public static string ALL_ITEMS_FILTER_TEXT {
            get {
                return ResourceManager.GetString("ALL_ITEMS_FILTER_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Все обязательные поля должны быть указаны.
        /// </summary>
        public static string ALL_REQUIRED_FIELDS_MUST_BE_SPECIFIED {
            get {
                return ResourceManager.GetString("ALL_REQUIRED_FIELDS_MUST_BE_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на All values.
        /// </summary>
        public static string ALL_VALUES {
            get {
                return ResourceManager.GetString("ALL_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проект &apos;{0}&apos; загружен в режиме только для чтения.
        /// 
        ///Отправка данных пользователя Мастера {1}&lt;b&gt;НЕВОЗМОЖНА.&lt;/b&gt;.
        /// </summary>
        public static string ALLOWED_TO_DOWNLOAD_MASTER_ONLY {
            get {
                return ResourceManager.GetString("ALLOWED_TO_DOWNLOAD_MASTER_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на и ещё {0} message(s).
        /// </summary>
        public static string AND_MORE_MESSAGES {
            get {
                return ResourceManager.GetString("AND_MORE_MESSAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на анонимный.
        /// </summary>
        public static string ANONYMOUS {
            get {
                return ResourceManager.GetString("ANONYMOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой пользователь уже редактирует выбранный проект FOG.
        /// </summary>
        public static string ANOTHER_WORKSPACE_IS_EDITED {
            get {
                return ResourceManager.GetString("ANOTHER_WORKSPACE_IS_EDITED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы уверены, что хотите удалить объекты из слоя {0}?.
        /// </summary>
        public static string ARE_YOU_SURE_DELETING_FEATURES {
            get {
                return ResourceManager.GetString("ARE_YOU_SURE_DELETING_FEATURES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Область отмечена для слияния, но не совместимая с закладкой полигонов..
        /// </summary>
        public static string AREA_MERGE_ITEM_IS_INCOMPATIBLE_WITH_COLLECTION {
            get {
                return ResourceManager.GetString("AREA_MERGE_ITEM_IS_INCOMPATIBLE_WITH_COLLECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размеры проблемных областей.
        /// </summary>
        public static string AREA_SIZES {
            get {
                return ResourceManager.GetString("AREA_SIZES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Колличество отмеченных областей.
        /// </summary>
        public static string AREAS_NUMBER {
            get {
                return ResourceManager.GetString("AREAS_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Число проблемных областей.
        /// </summary>
        public static string AREAS_NUMBER_GROUP {
            get {
                return ResourceManager.GetString("AREAS_NUMBER_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размеры проблемных областей.
        /// </summary>
        public static string AREAS_SIZE_GROUP {
            get {
                return ResourceManager.GetString("AREAS_SIZE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Присвоить пустое значение {0}.
        /// </summary>
        public static string ASSIGN_ALL_VALUE_TO {
            get {
                return ResourceManager.GetString("ASSIGN_ALL_VALUE_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Присвоенный.
        /// </summary>
        public static string ASSIGNED {
            get {
                return ResourceManager.GetString("ASSIGNED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Присвоения...
        /// </summary>
        public static string ASSIGNING {
            get {
                return ResourceManager.GetString("ASSIGNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект присвоения уже не существует..
        /// </summary>
        public static string ASSIGNMENT_FEATURE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("ASSIGNMENT_FEATURE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект присвоен на коллектор, тип которого не относится к коллекторам (тип коллектора {0}).
        /// </summary>
        public static string ASSIGNMENT_INCOMPATIBLE_SEWER_TYPE {
            get {
                return ResourceManager.GetString("ASSIGNMENT_INCOMPATIBLE_SEWER_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По крайней мере, у одного объекта выбранного люка отсутствует идентификатор (id).
        /// </summary>
        public static string AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_ID {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По крайней мере у одного объекта выбранного люка отсутствует графика.
        /// </summary>
        public static string AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_SHAPE {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_SHAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По крайней мере, у одного объекта выбранного трубопровода отсутствует идентификатор (id).
        /// </summary>
        public static string AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_ID {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У хотя бы одного выбранного объекта трубопровода отсутствует графика..
        /// </summary>
        public static string AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_SHAPE {
            get {
                return ResourceManager.GetString("AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_SHAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматическое присвоение прервано из-за ошибки геометрии Feature Class.
        /// </summary>
        public static string AUTOMATIC_ASSIGNMENT_ABORTED_BECAUSE_GEOMETRY_ERROR_IN_FEAUTURE_CLASS {
            get {
                return ResourceManager.GetString("AUTOMATIC_ASSIGNMENT_ABORTED_BECAUSE_GEOMETRY_ERROR_IN_FEAUTURE_CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Среднее значение.
        /// </summary>
        public static string AVERAGE_VALUE {
            get {
                return ResourceManager.GetString("AVERAGE_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружены дефектные объекты во время импорта: объекты без геометрии, не датированные объекты, объекты, лежащие слишком далеко от крайних точек. Эти объекты были проигнорированы во время импорта..
        /// </summary>
        public static string BAD_OBJECTS_ENCOUNTERED_DURING_IMPORT {
            get {
                return ResourceManager.GetString("BAD_OBJECTS_ENCOUNTERED_DURING_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Массовое переименование.
        /// </summary>
        public static string BATCH_RENAMING {
            get {
                return ResourceManager.GetString("BATCH_RENAMING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повторяющиеся идентификаторы в таблице.
        /// </summary>
        public static string BATCH_RENAMING_DUPLICATE_ID_IN_TABLE {
            get {
                return ResourceManager.GetString("BATCH_RENAMING_DUPLICATE_ID_IN_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повторяющееся новое имя. Имя должно соответствовать строке с правой стороны .
        /// </summary>
        public static string BATCH_RENAMING_DUPLICATE_ON_RIGHT_SIDE_TOGHETHER_WITH_EXISTING_IS_NOT_RENAMED {
            get {
                return ResourceManager.GetString("BATCH_RENAMING_DUPLICATE_ON_RIGHT_SIDE_TOGHETHER_WITH_EXISTING_IS_NOT_RENAMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Символ обязательной замены является пустой строкой в линии: {0}.
        /// </summary>
        public static string BATCH_RENAMING_EMPTY_STRING_FOUND_IN_LINE {
            get {
                return ResourceManager.GetString("BATCH_RENAMING_EMPTY_STRING_FOUND_IN_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повторяется новое имя {0}.
        /// </summary>
        public static string BATCH_RENAMING_NEW_NAME_EQUALS_OLD_NAME_IN_LINE {
            get {
                return ResourceManager.GetString("BATCH_RENAMING_NEW_NAME_EQUALS_OLD_NAME_IN_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вторые случае старого имени { 0} имеется в строке: { 1}.
        /// </summary>
        public static string BATCH_RENAMING_SECOND_OCCURENCE_OF_FIRST_NAME_FOUND_IN_LINE {
            get {
                return ResourceManager.GetString("BATCH_RENAMING_SECOND_OCCURENCE_OF_FIRST_NAME_FOUND_IN_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должны быть заданы как слои коллектора, и канализационной сети.
        /// </summary>
        public static string BOTH_MANHOLE_AND_PIPE_LAYERS_REQUIRED {
            get {
                return ResourceManager.GetString("BOTH_MANHOLE_AND_PIPE_LAYERS_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нижней части люков.
        /// </summary>
        public static string BOTTOM_OF_THE_MANHOLES {
            get {
                return ResourceManager.GetString("BOTTOM_OF_THE_MANHOLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет размера проблемных областей....
        /// </summary>
        public static string CALCULATE_AREAS_PROGRESS {
            get {
                return ResourceManager.GetString("CALCULATE_AREAS_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно получить доступ к набору данных {0}.
        /// </summary>
        public static string CAN_T_ACCESS_DATASET {
            get {
                return ResourceManager.GetString("CAN_T_ACCESS_DATASET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно получить доступ к Dataset: {0}.
        /// </summary>
        public static string CAN_T_ACCESS_DATASET_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_ACCESS_DATASET_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно получить доступ к Field: {0}.
        /// </summary>
        public static string CAN_T_ACCESS_FIELD_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_ACCESS_FIELD_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу назначить домен для Field: {0}.
        /// </summary>
        public static string CAN_T_ASSIGN_DOMAIN_TO_FIELD_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_ASSIGN_DOMAIN_TO_FIELD_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать Result Layer: {0}.
        /// </summary>
        public static string CAN_T_CREATE_RESULT_LAYER_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_CREATE_RESULT_LAYER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать каталог шаблона, где файл будет храниться: {0}.
        /// </summary>
        public static string CAN_T_CREATE_TEMPLATE_DIRECTORY {
            get {
                return ResourceManager.GetString("CAN_T_CREATE_TEMPLATE_DIRECTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить проект рабочего пространства геодатабазы.
        /// </summary>
        public static string CAN_T_DELETE_PROJECT_GEODATABASE {
            get {
                return ResourceManager.GetString("CAN_T_DELETE_PROJECT_GEODATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить только чтение каталог: {0}.
        /// </summary>
        public static string CAN_T_DELETE_READONLY_DIRECTORY {
            get {
                return ResourceManager.GetString("CAN_T_DELETE_READONLY_DIRECTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти Assign.def файл шаблона.
        /// </summary>
        public static string CAN_T_FIND_APPLICATION_DEFINITION {
            get {
                return ResourceManager.GetString("CAN_T_FIND_APPLICATION_DEFINITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти Набор данных для имитации шаблона: {0}.
        /// </summary>
        public static string CAN_T_FIND_DATASET_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_FIND_DATASET_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти действительный каталог проекта города шаблонов.
        /// </summary>
        public static string CAN_T_FIND_VALID_CITY_DIRECTORY_FOR_PROJECT_TEMPLATE {
            get {
                return ResourceManager.GetString("CAN_T_FIND_VALID_CITY_DIRECTORY_FOR_PROJECT_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно загрузить конфигурацию приложения: {0}.
        /// </summary>
        public static string CAN_T_LOAD_APPLICATION_CONFIG {
            get {
                return ResourceManager.GetString("CAN_T_LOAD_APPLICATION_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно заблокировать схему класса для Feature Class: {0}.
        /// </summary>
        public static string CAN_T_LOCK_CLASS_SCHEMA {
            get {
                return ResourceManager.GetString("CAN_T_LOCK_CLASS_SCHEMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отменено пользователем.
        /// </summary>
        public static string CANCELED_BY_USER {
            get {
                return ResourceManager.GetString("CANCELED_BY_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу преобразовать значение {0} в целое.
        /// </summary>
        public static string CANNOT_CONVERT_TO_INT {
            get {
                return ResourceManager.GetString("CANNOT_CONVERT_TO_INT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не можно скопировать объект, который еще не было сохранено..
        /// </summary>
        public static string CANNOT_COPY_ITEM_THAT_IS_NOT_STORED_YET {
            get {
                return ResourceManager.GetString("CANNOT_COPY_ITEM_THAT_IS_NOT_STORED_YET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу изменить объект.
        /// </summary>
        public static string CANNOT_COPY_MODIFIED_ITEM {
            get {
                return ResourceManager.GetString("CANNOT_COPY_MODIFIED_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить Domain: {0}.
        /// </summary>
        public static string CANNOT_DELETE_DOMAIN_TEMPLATE {
            get {
                return ResourceManager.GetString("CANNOT_DELETE_DOMAIN_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проект FOG, использующий LinkedAnnotation нельзя обновить обычным способом. Для обновления нужно пользоваться специальным инструментом: Мастер&gt;Проект&gt;Обновить версию проекта.
        /// </summary>
        public static string CANNOT_UPDATE_PROJECT_WITH_LINKED_ANNOTATION_USING_BASIC {
            get {
                return ResourceManager.GetString("CANNOT_UPDATE_PROJECT_WITH_LINKED_ANNOTATION_USING_BASIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно получить доступ к созданному проекту.
        /// </summary>
        public static string CANT_ACCESS_CREATED_PROJECT {
            get {
                return ResourceManager.GetString("CANT_ACCESS_CREATED_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно добавить проект в рабочее пространство.
        /// </summary>
        public static string CANT_ADD_PROJECT_TO_WORKSPACE {
            get {
                return ResourceManager.GetString("CANT_ADD_PROJECT_TO_WORKSPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно добавить пользователя.
        /// </summary>
        public static string CANT_ADD_USER {
            get {
                return ResourceManager.GetString("CANT_ADD_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается применить сопоставление без набора данных.
        /// </summary>
        public static string CANT_APPLY_MAPPING_WITHOUT_DATASET {
            get {
                return ResourceManager.GetString("CANT_APPLY_MAPPING_WITHOUT_DATASET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается скопировать выбранные данные в копию проекта.
        /// </summary>
        public static string CANT_COPY_DATA_TO_COPY_PROJECT {
            get {
                return ResourceManager.GetString("CANT_COPY_DATA_TO_COPY_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на невозможно скопировать файл.
        /// </summary>
        public static string CANT_COPY_FILE {
            get {
                return ResourceManager.GetString("CANT_COPY_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать пробоотборник.
        /// </summary>
        public static string CANT_CREATE_CATCHMENT {
            get {
                return ResourceManager.GetString("CANT_CREATE_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается создать копию проекта.
        /// </summary>
        public static string CANT_CREATE_COPY_PROJECT {
            get {
                return ResourceManager.GetString("CANT_CREATE_COPY_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на невозможно вырезать бассейн.
        /// </summary>
        public static string CANT_CUT_OUT_CATCHMENT {
            get {
                return ResourceManager.GetString("CANT_CUT_OUT_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить пробоотборник.
        /// </summary>
        public static string CANT_DELETE_CATCHMENT {
            get {
                return ResourceManager.GetString("CANT_DELETE_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно отключить выбранный инструмент.
        /// </summary>
        public static string CANT_DISABLE_CURRENT_TOOL {
            get {
                return ResourceManager.GetString("CANT_DISABLE_CURRENT_TOOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно завершить загрузку файла, потому что назначение файла занято. Пожалуйста, завершите работу всех приложений ArcGIS и попробуйте снова..
        /// </summary>
        public static string CANT_DOWNLOAD_FILE_PLACE_OCCUPIED {
            get {
                return ResourceManager.GetString("CANT_DOWNLOAD_FILE_PLACE_OCCUPIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось определить папку данных приложений.
        /// </summary>
        public static string CANT_FIND_APPLICATION_DATA_FOLDER {
            get {
                return ResourceManager.GetString("CANT_FIND_APPLICATION_DATA_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось определить папку приложения.
        /// </summary>
        public static string CANT_FIND_APPLICATION_FOLDER {
            get {
                return ResourceManager.GetString("CANT_FIND_APPLICATION_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу найти созданный проект {0}.
        /// </summary>
        public static string CANT_FIND_CREATED_PROJECT {
            get {
                return ResourceManager.GetString("CANT_FIND_CREATED_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти Field: {0}.
        /// </summary>
        public static string CANT_FIND_FIELD {
            get {
                return ResourceManager.GetString("CANT_FIND_FIELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти файл шаблона: {0}.
        /// </summary>
        public static string CANT_FIND_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_FIND_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается найти {1} объекта {0} для проекта {2}.
        /// </summary>
        public static string CANT_FIND_FOR_PROJECT {
            get {
                return ResourceManager.GetString("CANT_FIND_FOR_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается найти Help file Template: {0}.
        /// </summary>
        public static string CANT_FIND_HELP_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_FIND_HELP_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается найти файл метаданных шаблона: {0}.
        /// </summary>
        public static string CANT_FIND_METADATA_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_FIND_METADATA_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу найти файл результатов Template: {0}.
        /// </summary>
        public static string CANT_FIND_RESULT_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_FIND_RESULT_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу найти шаблоны проектов.
        /// </summary>
        public static string CANT_FIND_TEMPLATES {
            get {
                return ResourceManager.GetString("CANT_FIND_TEMPLATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается загрузить созданный проект.
        /// </summary>
        public static string CANT_LOAD_CREATED_PROJECT {
            get {
                return ResourceManager.GetString("CANT_LOAD_CREATED_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается загрузить проект.
        /// </summary>
        public static string CANT_LOAD_PROJECT {
            get {
                return ResourceManager.GetString("CANT_LOAD_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается найти внешний шаблон папки: {0}.
        /// </summary>
        public static string CANT_LOCATE_EXTERNAL_FOLDER_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_LOCATE_EXTERNAL_FOLDER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти FOG в папке ArcGIS, пожалуйста, переустановите то или переназначения GEODMS_HOME переменных среды..
        /// </summary>
        public static string CANT_LOCATE_FOG {
            get {
                return ResourceManager.GetString("CANT_LOCATE_FOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось найти шаблон папки сервера: {0}.
        /// </summary>
        public static string CANT_LOCATE_SERVER_FOLDER_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_LOCATE_SERVER_FOLDER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти рабочее пространство шаблона папки: {0}.
        /// </summary>
        public static string CANT_LOCATE_WORKSPACE_FOLDER_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_LOCATE_WORKSPACE_FOLDER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно объединить бассейны.
        /// </summary>
        public static string CANT_MERGE_CATCHMENTS {
            get {
                return ResourceManager.GetString("CANT_MERGE_CATCHMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось получить файл дневника.
        /// </summary>
        public static string CANT_OBTAIN_DIARY_FILE {
            get {
                return ResourceManager.GetString("CANT_OBTAIN_DIARY_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается открыть новый проект.
        /// </summary>
        public static string CANT_OPEN_NEW_PROJECT {
            get {
                return ResourceManager.GetString("CANT_OPEN_NEW_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно открыть проект.
        /// </summary>
        public static string CANT_OPEN_PROJECT {
            get {
                return ResourceManager.GetString("CANT_OPEN_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно открыть проект, потому что геодатабаза заблокирована другими пользователями, и проект требует блокировки от геодатабазы для работы. Вы можете открыть проект в режиме только для чтения.
        ///{0} / {1} пользователи (users) заблокировали геодатабазу.
        /// </summary>
        public static string CANT_OPEN_PROJECT_BECAUSE_OF_SCHEMA_LOCK {
            get {
                return ResourceManager.GetString("CANT_OPEN_PROJECT_BECAUSE_OF_SCHEMA_LOCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно открыть проект в режиме рабочего пространства.
        /// </summary>
        public static string CANT_OPEN_PROJECT_IN_WORKSPACE_MODE {
            get {
                return ResourceManager.GetString("CANT_OPEN_PROJECT_IN_WORKSPACE_MODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно открыть таблицу или классом объектов с именем {0}.
        /// </summary>
        public static string CANT_OPEN_TABLE_OR_FEATURE_CLASS_WITH_NAME {
            get {
                return ResourceManager.GetString("CANT_OPEN_TABLE_OR_FEATURE_CLASS_WITH_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Архив, похоже, создается с новой версией .
        ///Невозможно обратить обновление версии.
        /// </summary>
        public static string CANT_REVERSE_PROJECT_UPDATE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_REVERSE_PROJECT_UPDATE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно разделить бассейноы.
        /// </summary>
        public static string CANT_SPLIT_CATCHMENT {
            get {
                return ResourceManager.GetString("CANT_SPLIT_CATCHMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно начать сеть с промежуточной точки, потому что для нее еще нет входящих.
        /// </summary>
        public static string CANT_START_NETWORK_WITH_INTERMEDIATE_POINT {
            get {
                return ResourceManager.GetString("CANT_START_NETWORK_WITH_INTERMEDIATE_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прогнозируемая система координат обязательна для правильного расчета из-за единиц измерения: Системы координат {0} является географическим, и единицей измерения является десятичным градусом.
        /// </summary>
        public static string CANT_USE_GEOGRAPHIC_CS_FOR_CALC {
            get {
                return ResourceManager.GetString("CANT_USE_GEOGRAPHIC_CS_FOR_CALC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверить предметы.
        /// </summary>
        public static string CAPTION_CHECK_ITEMS {
            get {
                return ResourceManager.GetString("CAPTION_CHECK_ITEMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Результаты проверки.
        /// </summary>
        public static string CAPTION_CHECKING_RESULTS {
            get {
                return ResourceManager.GetString("CAPTION_CHECKING_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор функций классов.
        /// </summary>
        public static string CAPTION_CHOOSE_FEATURE_CLASSES {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_FEATURE_CLASSES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор растрового.
        /// </summary>
        public static string CAPTION_CHOOSE_RASTER {
            get {
                return ResourceManager.GetString("CAPTION_CHOOSE_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Окончательный отбор результатов  расчета.
        /// </summary>
        public static string CAPTION_COMPLETE_SELECTION_DIALOG {
            get {
                return ResourceManager.GetString("CAPTION_COMPLETE_SELECTION_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копирование результатов в таблицы.
        /// </summary>
        public static string CAPTION_COPYING_RESULTS_TO_TABLES_PROGRESS {
            get {
                return ResourceManager.GetString("CAPTION_COPYING_RESULTS_TO_TABLES_PROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактор перекрестных разделов.
        /// </summary>
        public static string CAPTION_CROSSING_SECTION_EDITOR {
            get {
                return ResourceManager.GetString("CAPTION_CROSSING_SECTION_EDITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка имени файла.
        /// </summary>
        public static string CAPTION_FILE_NAME_ERROR {
            get {
                return ResourceManager.GetString("CAPTION_FILE_NAME_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Найти сооружения.
        /// </summary>
        public static string CAPTION_FIND_STRUCTURE_DIALOG {
            get {
                return ResourceManager.GetString("CAPTION_FIND_STRUCTURE_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор временного ряда  файла, который нужно добавить в проект.
        /// </summary>
        public static string CAPTION_OPEN_PROJECT_DIALOG {
            get {
                return ResourceManager.GetString("CAPTION_OPEN_PROJECT_DIALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор временного ряда  файла, который нужно добавить в проект.
        /// </summary>
        public static string CAPTION_OPEN_TIME_SERIES_FILE {
            get {
                return ResourceManager.GetString("CAPTION_OPEN_TIME_SERIES_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Окно Профиль.
        /// </summary>
        public static string CAPTION_PROFILE_WINDOW {
            get {
                return ResourceManager.GetString("CAPTION_PROFILE_WINDOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить Временной Ряд.
        /// </summary>
        public static string CAPTION_SAVE_TIME_SERIES {
            get {
                return ResourceManager.GetString("CAPTION_SAVE_TIME_SERIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Табличный Редактор.
        /// </summary>
        public static string CAPTION_TABULAR_DATA_EDITOR {
            get {
                return ResourceManager.GetString("CAPTION_TABULAR_DATA_EDITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактор Временных Рядов.
        /// </summary>
        public static string CAPTION_TIME_SERIES_EDITOR {
            get {
                return ResourceManager.GetString("CAPTION_TIME_SERIES_EDITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл шаблона временного ряда.
        /// </summary>
        public static string CAPTION_TIME_SERIES_TEMPLATE {
            get {
                return ResourceManager.GetString("CAPTION_TIME_SERIES_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просмотр Временных Рядов.
        /// </summary>
        public static string CAPTION_TIME_SERIES_VIEWER {
            get {
                return ResourceManager.GetString("CAPTION_TIME_SERIES_VIEWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неправильное имя.
        /// </summary>
        public static string CAPTION_WRONG_NAME {
            get {
                return ResourceManager.GetString("CAPTION_WRONG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка слоя FOG Catchments
        ///найдена ошибка в Feature Class Catchments, а именно, ошибка, на {0} объектах.
        /// Проверьте, пожалуйста, правильность полигонов-пробоотборников..
        /// </summary>
        public static string CATCHMENT_ERROR_CHECKING {
            get {
                return ResourceManager.GetString("CATCHMENT_ERROR_CHECKING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение типа поля.
        /// </summary>
        public static string CHANGE_FIELD_TYPE_TASK_NAME {
            get {
                return ResourceManager.GetString("CHANGE_FIELD_TYPE_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пожалуйста, подождите, в то время как набор данных проверяется на правильную геометрию.
        /// </summary>
        public static string CHECKING_GEOMETRY {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пожалуйста, подождите, в то время как Feature Class {0} проверяется на правильную геометрию.
        /// </summary>
        public static string CHECKING_GEOMETRY_FOR_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("CHECKING_GEOMETRY_FOR_FEATURE_CLASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистить результаты.
        /// </summary>
        public static string CLEAR_RESULTS {
            get {
                return ResourceManager.GetString("CLEAR_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на объекты.
        /// </summary>
        public static string COLUMN_FEATURES {
            get {
                return ResourceManager.GetString("COLUMN_FEATURES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Абсолютный размер (м².
        /// </summary>
        public static string COLUMN_PROBLEM_AREA_ABSOLUTE_SIZE {
            get {
                return ResourceManager.GetString("COLUMN_PROBLEM_AREA_ABSOLUTE_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Относительный размер.
        /// </summary>
        public static string COLUMN_PROBLEM_AREA_RELATIVE_SIZE {
            get {
                return ResourceManager.GetString("COLUMN_PROBLEM_AREA_RELATIVE_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя правила.
        /// </summary>
        public static string COLUMN_RULE_NAME {
            get {
                return ResourceManager.GetString("COLUMN_RULE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип правила.
        /// </summary>
        public static string COLUMN_RULE_TYPE {
            get {
                return ResourceManager.GetString("COLUMN_RULE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на комбинированный.
        /// </summary>
        public static string COMBINED {
            get {
                return ResourceManager.GetString("COMBINED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить вершину ({0}, {1}).
        /// </summary>
        public static string COMMAND_ADD_VERTEX_TEMPLATE_XY {
            get {
                return ResourceManager.GetString("COMMAND_ADD_VERTEX_TEMPLATE_XY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить вершины (число = {0}).
        /// </summary>
        public static string COMMAND_ADD_VERTICES_TEMPLATE_COUNT {
            get {
                return ResourceManager.GetString("COMMAND_ADD_VERTICES_TEMPLATE_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменить индекс вершин {0} в {1}.
        /// </summary>
        public static string COMMAND_CHANGE_VERTEX_INDEX_TEMPLATE_FROMTO {
            get {
                return ResourceManager.GetString("COMMAND_CHANGE_VERTEX_INDEX_TEMPLATE_FROMTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вставить вершину {0} по индексу {1} ({2}, {3}).
        /// </summary>
        public static string COMMAND_INSERT_VERTEX_TEMPLATE_XYINDEX {
            get {
                return ResourceManager.GetString("COMMAND_INSERT_VERTEX_TEMPLATE_XYINDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вставить вершины ({0}) по индексу {1}.
        /// </summary>
        public static string COMMAND_INSERT_VERTICES_TEMPLATE_COUNT {
            get {
                return ResourceManager.GetString("COMMAND_INSERT_VERTICES_TEMPLATE_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переместить вершину {0} по индексу {1} ({2},{3}).
        /// </summary>
        public static string COMMAND_MOVE_VERTEX_TEMPLATE_XYINDEX {
            get {
                return ResourceManager.GetString("COMMAND_MOVE_VERTEX_TEMPLATE_XYINDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить все вершины.
        /// </summary>
        public static string COMMAND_REMOVE_ALL_VERTICES {
            get {
                return ResourceManager.GetString("COMMAND_REMOVE_ALL_VERTICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить последнюю верщину.
        /// </summary>
        public static string COMMAND_REMOVE_LAST_VERTEX {
            get {
                return ResourceManager.GetString("COMMAND_REMOVE_LAST_VERTEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить вершину {0} по индексу {1}.
        /// </summary>
        public static string COMMAND_REMOVE_VERTEX_TEMPLATE_INDEX {
            get {
                return ResourceManager.GetString("COMMAND_REMOVE_VERTEX_TEMPLATE_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить вершины (число = {0})  по индексу {2}.
        /// </summary>
        public static string COMMAND_REMOVE_VERTICES_TEMPLATE_COUNT {
            get {
                return ResourceManager.GetString("COMMAND_REMOVE_VERTICES_TEMPLATE_COUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка расчета уже существует.
        /// </summary>
        public static string COMPUTATION_FOLDER_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("COMPUTATION_FOLDER_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка вычислений не была указана.
        /// </summary>
        public static string COMPUTATION_PATH_IS_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("COMPUTATION_PATH_IS_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Папка вычислений все еще не указана.
        /// </summary>
        public static string COMPUTATION_PATH_IS_STILL_NOT_SPECIFIED {
            get {
                return ResourceManager.GetString("COMPUTATION_PATH_IS_STILL_NOT_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы уверены, что хотите удалить выбранные объекты?.
        /// </summary>
        public static string CONFIRM_FEATURE_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_FEATURE_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Слой точек подключения не найден в активном кадре данных.
        /// </summary>
        public static string CONNECTION_POINT_LAYER_NOT_FOUND {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_LAYER_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на выбираемое св-во точек подключения выбранного слоя отключено.
        /// </summary>
        public static string CONNECTION_POINT_LAYER_NOT_SELECTABLE {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_LAYER_NOT_SELECTABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Слой точки подключения не является действительным слоем.
        /// </summary>
        public static string CONNECTION_POINT_LAYER_NOT_VALID {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_LAYER_NOT_VALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на видимое свойство точек подключения выбранного слоя отключено.
        /// </summary>
        public static string CONNECTION_POINT_LAYER_NOT_VISIBLE {
            get {
                return ResourceManager.GetString("CONNECTION_POINT_LAYER_NOT_VISIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По крайней мере, одна точка подключения принадлежит любому из выбранных объектов, проверьте выбранный слой точек подключения.
        /// </summary>
        public static string CONNECTION_POINTS_RELATED_TO_SELECTION {
            get {
                return ResourceManager.GetString("CONNECTION_POINTS_RELATED_TO_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Слои создаются...
        /// </summary>
        public static string CONSTRUCTING_RESULT_LAYERS {
            get {
                return ResourceManager.GetString("CONSTRUCTING_RESULT_LAYERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Координаты.
        /// </summary>
        public static string COORDINATE_TOOL_CAPTION {
            get {
                return ResourceManager.GetString("COORDINATE_TOOL_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скопировать геодатабаз {0}.
        /// </summary>
        public static string COPY_GEODATABASES {
            get {
                return ResourceManager.GetString("COPY_GEODATABASES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось подготовиться к копированию: {0}.
        /// </summary>
        public static string COPY_PREPARE_FAILURE {
            get {
                return ResourceManager.GetString("COPY_PREPARE_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скопировать в буфер обмена.
        /// </summary>
        public static string COPY_TO_CLIPBOARD_TOOLTIP {
            get {
                return ResourceManager.GetString("COPY_TO_CLIPBOARD_TOOLTIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копирование.
        /// </summary>
        public static string COPYING {
            get {
                return ResourceManager.GetString("COPYING", resourceCulture);
            }
        }
    }
}
