using ZennoDor.UI.SchemeUserRightsManager;

using ServerProtocol.Universal;

using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>
/// Схема в дереве
/// </summary>
internal class SchemeRoot : ITreelikeScheme
{
    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="T:SchemeRoot"/>.
    /// </summary>
    /// <param name="scheme">Схема.</param>
    public SchemeRoot(string name, SchemeStructure scheme)
    {
        Id = scheme.Id;
        Name = name;

        IEnumerator<SchemeSectionNode> enumerator = scheme.Sections.Select(GetTreelikeSchemeSection).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                SchemeSectionNode section = enumerator.Current;

                _sections.Add(section.Id, section);
            }
        }
        finally
        {
            if (enumerator != null)
                enumerator.Dispose();
        }

        foreach (KeyValuePair<Guid, SchemeSectionNode> pair in _sections)
        {
            Guid parentId = pair.Value.ParentId;

            AttachNode(parentId, pair.Value);
        }
    }

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="T:SchemeRoot"/>.
    /// </summary>
    /// <param name="scheme">Схема.</param>
    protected SchemeRoot(SchemeRoot scheme)
    {
        Id = scheme.Id;
        Name = scheme.Name;
    }

    /// <summary>
    /// Добавить дочерний узел
    /// </summary>
    /// <param name="parentId">ID родительского узла</param>
    /// <param name="section">Секция</param>
    internal void AttachNode(Guid parentId, SchemeSectionNode section)
    {
        if (parentId != Guid.Empty)
        {
            _sections[parentId].AddChild(section);
        }
        else
        {
            AddRootNode(section);
        }
    }

    /// <summary>
    /// Добавить дочерний узел
    /// </summary>
    /// <param name="section">Секция</param>
    internal void AddRootNode(SchemeSectionNode section)
    {
        section.Parent = this;

        _children.Add(section);
    }

    /// <summary>
    /// Установить значение прав
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <param name="stateAdvanced">Состояние права.</param>
    /// <returns>Текущая схема</returns>
    public ITreelikeScheme SetRight(RightType rightType, RightStateAdvanced stateAdvanced)
    {
        SchemeItemRightsHolderImplements.SetRight(Rights, rightType, stateAdvanced);

        return this;
    }

    /// <summary>
    /// Разрешить права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема</returns>
    public ITreelikeScheme Allow(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Allow);
    }

    /// <summary>
    /// Запретить права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема</returns>
    public ITreelikeScheme Forbid(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Forbidden);
    }

    /// <summary>
    /// Наследовать права
    /// </summary>
    /// <param name="rightType">Тип права</param>
    /// <returns>Текущая схема</returns>
    public ITreelikeScheme Inherit(RightType rightType)
    {
        return SetRight(rightType, RightStateAdvanced.Inherit);
    }

    /// <summary>
    /// Копировать схему
    /// </summary>
    /// <returns>Скопированная схема</returns>
    public SchemeRoot Clone()
    {
        SchemeRoot copyTreelike = new SchemeRoot(this);

        IEnumerator<SchemeSectionNode> enumerator = _sections.Values.Select(CopySection).GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                SchemeSectionNode section = enumerator.Current;

                copyTreelike._sections.Add(section.Id, section);
            }
        }
        finally
        {
            if (enumerator != null)
                enumerator.Dispose();
        }

        foreach (KeyValuePair<Guid, SchemeSectionNode> pair in copyTreelike._sections)
        {
            Guid parentId = pair.Value.ParentId;

            copyTreelike.AttachNode(parentId, pair.Value);
        }

        return copyTreelike;
    }

    /// <summary>
    /// Получить секцию дерева в секцию дерева схемы пользовательских прав на схему
    /// </summary>
    /// <param name="section">Секция</param>
    /// <returns>Секция дерева схемы пользовательских прав на схему</returns>
    private SchemeSectionNode GetTreelikeSchemeSection(SchemeSection section)
    {
        return new SchemeSectionNode(Id, section);
    }

    /// <summary>
    /// Скопировать секцию схемы
    /// </summary>
    /// <param name="section">Секция схемы</param>
    /// <returns>Скопированная секция</returns>
    private SchemeSectionNode CopySection(SchemeSectionNode section)
    {
        return new SchemeSectionNode(Id, section);
    }

    /// <summary>
    /// ID схемы
    /// </summary>
    /// <returns>Уникальный идентификатор объекта.</returns>
    public Guid Id { get; }

    /// <summary>
    /// Имя схемы
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Дочерние секции
    /// </summary>
    public ReadOnlyCollection<SchemeSectionNode> Children
    {
        get
        {
            return _children.AsReadOnly();
        }
    }

    /// <summary>
    /// Секции
    /// </summary>
    public ZennoDor.UI.SchemeUserRightsManager.IReadOnlyDictionary<Guid, SchemeSectionNode> NodesById
    {
        get
        {
            return new ZennoDor.UI.SchemeUserRightsManager.ReadOnlyDictionary<Guid, SchemeSectionNode>(_sections);
        }
    }

    /// <summary>
    /// Права
    /// </summary>
    public UserRightList Rights
    {
        get
        {
            return _rights;
        }

        set
        {
            _rights = value;
        }
    }

    /// <summary>
    /// Присвоенность для прав и дочерних секций
    /// </summary>
    public RightAssignedState HasAssignedRights
    {
        get
        {
            RightAssignedState state = RightAssignedState.None;

            // Если есть присвоенные право, то помечаем этот узел как присвоенный
            if (Rights.Any())
            {
                state |= RightAssignedState.Assigned;
            }

            // Если есть присвоенные дочерние узлы, помечаем этот узел как присвоенный дочерний
            if (Children.Any(x => x.HasAssignedRights != RightAssignedState.None))
            {
                state |= RightAssignedState.AssignedChild;
            }

            return state;
        }
    }

    /// <summary>
    /// Секции
    /// </summary>
    private readonly List<SchemeSectionNode> _children = new List<SchemeSectionNode>();

    /// <summary>
    /// Секции
    /// </summary>
    private readonly Dictionary<Guid, SchemeSectionNode> _sections = new Dictionary<Guid, SchemeSectionNode>();

    /// <summary>
    /// Права
    /// </summary>
    private UserRightList _rights = new UserRightList();
}
